using UnityEngine;

/// <summary>
/// Drives the player car's rigidbody from the keys the main menu's help lists: UpArrow throttle,
/// DownArrow to slow down and then reverse, LeftArrow/RightArrow to turn, Space as handbrake.
/// </summary>
public class CarControl : MonoBehaviour {

	public float acceleration = 10;
	public float braking = 20;
	public float maxSpeed = 30;
	public float maxReverseSpeed = 8;
	public float drag = 2;
	public float handbrake = 25;
	public float turnSpeed = 60;

	private float speed;

	public void Update(){
		float dt = Time.deltaTime;
		// Speed along the car's heading, so a reset that zeroes the velocity also stops the car.
		speed = Vector3.Dot(rigidbody.velocity, transform.forward);
		if(Input.GetKey(KeyCode.UpArrow))
			speed += acceleration * dt;
		else if(Input.GetKey(KeyCode.DownArrow))
			speed -= braking * dt;
		else
			speed -= Mathf.Clamp(speed, -drag * dt, drag * dt);
		if(Input.GetKey(KeyCode.Space))
			speed -= Mathf.Clamp(speed, -handbrake * dt, handbrake * dt);
		speed = Mathf.Clamp(speed, -maxReverseSpeed, maxSpeed);

		// The car turns only while it rolls, and the other way round in reverse.
		float steer = 0;
		if(Input.GetKey(KeyCode.LeftArrow))
			steer -= 1;
		if(Input.GetKey(KeyCode.RightArrow))
			steer += 1;
		if(speed != 0)
			transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y + steer * turnSpeed * dt * (speed > 0 ? 1 : -1), 0);
		rigidbody.velocity = transform.forward * speed;
	}

	/// <summary>
	/// "D" while the car moves forward, "R" while it moves backward, "N" while it stands.
	/// </summary>
	public string getGear(){
		if(speed > 0)
			return "D";
		if(speed < 0)
			return "R";
		return "N";
	}
}
