/*
 * Holds one map's materials, sprites and particle system in a plain serializable class rather than
 * a component, so it appears as nested fields of whatever component declares it. The getters
 * return the stored references unchanged; getTrees hands out the same array, so changes to it
 * affect the stored one.
 */
using UnityEngine;

[System.Serializable]
public class MapElements {
	public string name;
	public Material environment;
	public Material ground;
	public Material groundEffect;
	public Sprite stripeLeft;
	public Sprite stripeRight;
	public Sprite building0;
	public Sprite startLine;
	public Sprite separator;
	public Sprite stripeShader;
	public ParticleSystem particle;
	public Sprite[] trees;
	
	public virtual string getName() {
		return name; 
	}
	
	public virtual Material getEnvironment() {
		return this.environment;
	}
	
	public virtual Material getGround() {
		return ground;
	}	
	
	public virtual Material getGroundEffect() {
		return groundEffect;
	}
	
	public virtual Sprite[] getTrees() {
		return trees;
	}
	
	public virtual Sprite getBuilding0() {
		return building0;
	}
	
	public virtual Sprite getStartLine() {
		return startLine;
	}
	
	public virtual Sprite getStripeLeft() {
		return stripeLeft;
	}
	
	public virtual Sprite getStripeRight() {
		return stripeRight;
	}
	
	public virtual Sprite getSeparator() {
		return separator;
	}
	
	public virtual Sprite getStripeShader() {
		return stripeShader;
	}
	
	public virtual ParticleSystem getParticleSystem() {
		return particle;
	}
}
