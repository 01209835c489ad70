/*
 * At start, reads the saved map choice from PlayerPrefs, falling back to Constant.DEFAULT_MAP, and
 * finds the MapElements entry with that name. It then copies that map's materials onto the
 * Environment, Ground and GroundEffect children. It also copies its sprites onto the stripe,
 * building and start-line children, onto objects tagged Tree, and onto the scene objects named
 * Separator and StripeShader.
 */
using System;
using UnityEngine;
[Serializable]
public class ReSkinMaterialsMap : MonoBehaviour
{
	private string selected;
	public ObstaclesTimer obstacle;
	public MapElements[] maps;
	public virtual void Start()
	{
		selected = PlayerPrefs.GetString("ks_itemselected_Map", Constant.DEFAULT_MAP);
		MapElements selectedMap = null;
		{
			MapElements[] allMaps = maps;
			for( int index = 0; index < allMaps.Length; ++index )
			{
				MapElements map = allMaps[index];
				// The first name match wins. If nothing matches, selectedMap stays null and the
				// assignments below throw.
				if( selected.Equals(map.getName()) )
				{
					selectedMap = map;
					break;
				}
			}
		}
		((MeshRenderer)transform.Find("Environment").GetComponent(typeof(MeshRenderer))).material = selectedMap.getEnvironment();
		((MeshRenderer)transform.Find("Ground").GetComponent(typeof(MeshRenderer))).material = selectedMap.getGround();
		((MeshRenderer)transform.Find("GroundEffect").GetComponent(typeof(MeshRenderer))).material = selectedMap.getGroundEffect();
		((SpriteRenderer)transform.Find("StripeLeft").GetComponent(typeof(SpriteRenderer))).sprite = selectedMap.getStripeLeft();
		// Each stripe is rescaled to 2 by 4 right after its sprite is set.
		transform.Find("StripeLeft").localScale = new Vector3(2, 4, 1);
		((SpriteRenderer)transform.Find("StripeRight").GetComponent(typeof(SpriteRenderer))).sprite = selectedMap.getStripeRight();
		transform.Find("StripeRight").localScale = new Vector3(2, 4, 1);
		((SpriteRenderer)transform.Find("Building0").GetComponent(typeof(SpriteRenderer))).sprite = selectedMap.getBuilding0();
		((SpriteRenderer)transform.Find("StartLine").GetComponent(typeof(SpriteRenderer))).sprite = selectedMap.getStartLine();
		Sprite[] trees = selectedMap.getTrees();
		GameObject[] treeObjects = GameObject.FindGameObjectsWithTag("Tree");
		{
			// The loop counts the map's tree sprites rather than the tagged objects, so there must
			// be at least as many Tree objects as sprites. Which object gets which sprite follows
			// the order FindGameObjectsWithTag returns.
			for( int i = 0; i < (trees.Length); ++i )
			{
				((SpriteRenderer)treeObjects[i].GetComponent(typeof(SpriteRenderer))).sprite = trees[i];
			}
		}
		((SpriteRenderer)GameObject.Find("Separator").GetComponent(typeof(SpriteRenderer))).sprite = selectedMap.getSeparator();
		((SpriteRenderer)GameObject.Find("StripeShader").GetComponent(typeof(SpriteRenderer))).sprite = selectedMap.getStripeShader();
		ParticleSystem particleS = selectedMap.getParticleSystem();
	}
	public virtual void Update()
	{
	}
}
