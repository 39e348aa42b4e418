/*
 * Switches this object's legacy particle renderer and ellipsoid emitter between presets every
 * frame. The preset comes from the static particleIndex shared by all instances, so setting it
 * anywhere changes every effect that uses this script.
 */
using UnityEngine;

public class ParticleRenderScript : MonoBehaviour {

public static int particleIndex;
private ParticleRenderer pr;
private ParticleEmitter pe;
public Material[] mats;

public void Start()
{
	// Components are fetched by type name; a missing emitter only prints a message.
	pr = (ParticleRenderer)GetComponent("ParticleRenderer");
	pe = (ParticleEmitter)GetComponent("EllipsoidParticleEmitter");
	if(pe == null)
	print("pe is null");
}

public void Update()
{
	// The settings are reapplied every frame. Index 2 changes only the render mode and keeps the
	// material and emitter values last set, and any other index changes nothing.
	if(particleIndex == 0)
	{
	pr.particleRenderMode = ParticleRenderMode.Billboard;
	pr.material = mats[0];
	pe.particleEmitter.minEnergy = 1.5f;
	pe.particleEmitter.maxEnergy = 2;
	pe.particleEmitter.minSize = 1;
	pe.particleEmitter.maxSize = 2;
	pe.particleEmitter.minEmission = 20;
	pe.particleEmitter.maxEmission = 30;
	}
	
	else if(particleIndex == 1)
	{
	// Preset 1 is a flat horizontal billboard with much shorter lifetimes and smaller sizes and
	// emission than preset 0.
	pr.particleRenderMode = ParticleRenderMode.HorizontalBillboard;
	pr.material = mats[1];
	pe.particleEmitter.minEnergy = 0.1f;
	pe.particleEmitter.maxEnergy = 0.2f;
	pe.particleEmitter.minSize = 0.01f;
	pe.particleEmitter.maxSize = 0.03f;
	pe.particleEmitter.minEmission = 0.25f;
	pe.particleEmitter.maxEmission = 0.50f;
	}
	else if(particleIndex == 2)
	pr.particleRenderMode = ParticleRenderMode.VerticalBillboard;
	
}
}
