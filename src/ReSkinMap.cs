/*
 * Applies the chosen map's look when the scene starts. MapComponents holds one map's materials,
 * sprites, audio and particle objects. ReSkinMap.Start picks the entry whose name matches the
 * saved selection, or "Highway" while the tutorial is on. It then pushes that entry to the road,
 * side and ground renderers, the obstacle object, the panda, the audio controller and, when
 * enabledEnv is set, the environment controller. Several targets receive their data by
 * SendMessage, so the receiving methods are found by name at runtime.
 */
using UnityEngine;

[System.Serializable]
public class MapComponents {
	public string name;
	//Ground
	public Material roadMaterial;
	public Material groundMaterial;
	//Mu sic
	public AudioClip mapTheme;
	//Left Side
	public Material[] leftSideTextures;
	//Right Side
	public Material[] rightSideTextures;
	//Other
	public Sprite startLine;
	//Obstacles
	public Sprite obstacleI;
	public Sprite obstacleS0;
	public Sprite obstacleS1;
	//Particle System
	public GameObject launchParticles;
	public AudioSource soundOnSuddenChange;
	public GameObject rearParticles;
	/// <summary>
	/// Element 0 is activated only when Motorcycle.getTireFriction() is true; the other elements
	/// are activated in every case.
	/// </summary>
	public GameObject[] optMapParticles;
	//Own Side Objects
	public Sprite[] environmentSprites;
	//Less Common Objects
	public NonCommonElements[] lessCommonSprites;
	//Rendering Side Objects
	public bool envObjLeft;
	public bool envObjRight;
	
	public virtual Material getGroundMaterial() {
		return groundMaterial;
	}
	
	public virtual string getName() {
		return name; 
	}
	
	public virtual Sprite getObstacleI() {
		return obstacleI;
	}
	
	public virtual Sprite getObstacleS0() {
		return obstacleS0;
	}
	
	public virtual Sprite getObstacleS1() {
		return obstacleS1;
	}
	
	public virtual Sprite getStartLine() {
		return startLine;
	}
	
	public virtual GameObject[] getMapParticleSystem() {
		return optMapParticles;
	}
}

[System.Serializable]
public class ReSkinMap : MonoBehaviour {
	private string selected;
	private MapComponents mapSelected;
	public StateManagerTutorial stateManager;
	
	public MapComponents[] maps;
	
	public GameObject road;
	public MeshRenderer mapMesh;
	public MeshRenderer leastBg;
	public GameObject obstacle;

	//Left background
	public MeshRenderer leftSideTop;
	public MeshRenderer leftSideBottom;

	//Right background
	public MeshRenderer rightSideTop;
	public MeshRenderer rightSideBottom;

	public bool enabledEnv;
	public GameObject environmentController;
	
	public PandaScript1 panda;
	public Motorcycle motorcycle;
	
	// Use this for initialization
	public virtual void Start() {
		// A missing stateManager behaves like the tutorial being off.
		if(stateManager != null) {
			if(stateManager.isTutorialOn)
				selected = "Highway";
			else
				selected = PlayerPrefs.GetString("ks_itemselected_Map", Constant.DEFAULT_MAP);
		} else {
			selected = PlayerPrefs.GetString("ks_itemselected_Map", Constant.DEFAULT_MAP);
		}
		
		// maps must contain an entry with the selected name; the first match wins and later
		// entries with the same name are ignored.
		foreach(MapComponents map in maps) {
			if(selected.Equals(map.getName())) {
				mapSelected = map;
				break;
			}
		}
		
		if(enabledEnv) {
			// environmentController must have receivers for SetLeftObj, SetRightObj and
			// SetLessCommonObj; its sprites follow at the end of Start.
			environmentController.SendMessage("SetLeftObj", mapSelected.envObjLeft);
			environmentController.SendMessage("SetRightObj", mapSelected.envObjRight);
			environmentController.SendMessage("SetLessCommonObj", mapSelected.lessCommonSprites);
		}
		/* Reskin Particle System */
		if(mapSelected.roadMaterial != null) {
			road.SetActive(true);
			((MeshRenderer)road.GetComponent(typeof(MeshRenderer))).material = mapSelected.roadMaterial;
		} else {
			// A map with no road material gets no road object at all.
			road.SetActive(false);
		}
		
		if(mapSelected.optMapParticles.Length > 0) {
			
			/* If Fire Particle system is on */
			int i = 0;
			foreach(GameObject particle in mapSelected.optMapParticles) {
				// Index 0 is skipped when tire friction is off: with three particle objects, only
				// elements 1 and 2 are activated.
				if(!Motorcycle.getTireFriction() && (i == 0)) {
					i++;
					continue;
				}
				particle.SetActive(true);
				i++;
			}
		}
		
		if(mapSelected.rearParticles != null)
			mapSelected.rearParticles.SetActive(true);
		
		if(mapSelected.launchParticles != null)
			mapSelected.launchParticles.SetActive(true);
		
		if(mapSelected.soundOnSuddenChange != null)
			panda.SetSuddenChangeSound(mapSelected.soundOnSuddenChange);
		/* --------------------------------------*/
		
		if(mapSelected.mapTheme != null)
			GameAudioController.SetAudioClip(mapSelected.mapTheme);
			
		// Each side texture array needs at least two entries: index 0 goes to the bottom renderer
		// and index 1 to the top.
		rightSideBottom.material = mapSelected.rightSideTextures[0];
		rightSideTop.material = mapSelected.rightSideTextures[1];
		leftSideBottom.material = mapSelected.leftSideTextures[0];
		leftSideTop.material = mapSelected.leftSideTextures[1];
		// The same ground material goes to both the map mesh and the rearmost background.
		mapMesh.material = mapSelected.getGroundMaterial();
		leastBg.material = mapSelected.getGroundMaterial();
		
		// The obstacle object must handle all three messages; each sprite is sent even when it is
		// null.
		obstacle.SendMessage("SetObstacleISprite", mapSelected.getObstacleI());
		obstacle.SendMessage("SetObstacleS0Sprite", mapSelected.getObstacleS0());
		obstacle.SendMessage("SetObstacleS1Sprite", mapSelected.getObstacleS1());
		
		if(enabledEnv)
			environmentController.SendMessage("SetSprites", mapSelected.environmentSprites);		
	}
	
	/// <summary>
	/// Returns null until Start has run, since mapSelected is only assigned there.
	/// </summary>
	public virtual MapComponents GetMapInfo() {
		return mapSelected;
	}
	
	public virtual void Main(){}
}
