/*
 * Sets up a level when the scene starts, using the selected level and game mode in Constants to
 * load a StickManSpawnDef asset from Resources and lay the scene out from it. Start resets shared
 * Constants flags, then starts one of two coroutines depending on SelectedGameMode. Each coroutine
 * assigns def before calling spawnFireStuff and SetPositions, which both read def, so def must be
 * loaded first. SetPositions places the player, hint markers and pickups; escape levels also spawn
 * enemies, which are kept so EnableEnemies can switch their AI on later.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
//--------------------------------------------------
//Purpose of class is to have a fully customizable spawning,
//done with the help of scripted object SpawnDef
//--------------------------------------------------
public class StickManSpawnManager : MonoBehaviour
{
    /// <summary>
    /// Scene hint objects overwritten by index from def.PopUpDes, so this array needs at least as
    /// many entries as the asset's array.
    /// </summary>
    public HintDesc[]PopUpDes;
	/// <summary>
	/// Indexed by each spawn position's prefabID, so the order here must match the ids used in the
	/// level assets.
	/// </summary>
	public GameObject[] enemyPrefabs;
	public HudScript HUDscript;

    /// <summary>
    /// Filled by spawnEnemies and read by EnableEnemies.
    /// </summary>
    List<GameObject> enemyObjects = new List<GameObject>();
	//Spawn Definition
	public StickManSpawnDef def;
	//check point for releasing escapees
	public GameObject escapeCheckPoint;
	public GameObject cageEscape;
	public GameObject guidingArrow;
	public string missionstring;
    /// <summary>
    /// Applied to Constants.Selected_Level only when isDevMode is set; otherwise the level chosen
    /// elsewhere is kept.
    /// </summary>
    public int selectedLevel =3 ;
    public bool isDevMode;
    /// <summary>
    /// Indexed by a hint's StarsEarned minus one, so StarsEarned must be 1 to 3 (for example 2
    /// gives green).
    /// </summary>
    public Color[] HintColor = { Color.blue, Color.green, Color.magenta };
    /// <summary>
    /// Prefabs that SetPositions instantiates when def supplies a matching transform.
    /// </summary>
    public GameObject Hammer, Wrench, File, GameComp, KeyPrefab, MainSwitch, TelePort;
    /// <summary>
    /// Indexed by FireStuff_data.FireItemNumber on each fire marker in the level asset.
    /// </summary>
    public GameObject[] FireStuff;

    void Start()
	{
        // Reset first so that only a fighting-mode asset with mustKillEnemies turns the kill
        // requirement back on.
        Constants.mustKillEnemies = false;
        if (isDevMode) 
        {
            Constants.Selected_Level = selectedLevel;
        }

        // Levels above 10 hide the escape checkpoint whatever the asset says; SetPositions may
        // move it but does not reactivate it.
        if (Constants.Selected_Level > 10)
        {
            escapeCheckPoint.SetActive(false);
        }
        Constants.ColorChangedVariable = true;
        Constants.InDoorCollider = false;
        // Per-level counters are reset here because Constants keeps its values from the previous
        // level.
        Constants.FileCutRemains = 10;
		if (Constants.SelectedGameMode 
		    == Constants.GAME_MODE.FIGHTING) 
		{
			StartCoroutine(SpawnFightingLevel());		
		}
		else
		{
			// Started by name, so renaming the coroutine method breaks this call only at run time.
			StartCoroutine("EscapeAndRiotLevels");		
		}

		if (Constants.onBat)
		{
			HUDscript.bat.SetActive(true);
		}
	}
    
   IEnumerator SpawnFightingLevel()
	{
        // Logs an analytics event such as "Fight:Mission3:Start" for level 3.
        GAManager.Instance.LogDesignEvent("Fight:Mission" + Constants.Selected_Level + ":Start");
		// For level 3 this loads "FightMode/Lvl3"; if the asset is missing or of another type, the
		// as-cast gives null and the next line throws.
		def = Resources.Load ("FightMode/Lvl" + Constants.Selected_Level, typeof(StickManSpawnDef)) as StickManSpawnDef;
		missionstring = Constants.ResolveTextSize(def.levelDescription.ToString(), 35);
		HUDscript.setMissionDetailText(	missionstring);
        
        // Early fighting levels hide controls: level 1 hides four, levels 2 and 3 keep kick, level
        // 4 also keeps the super move, level 5 hides only the grenade, and later levels keep all.
        if (Constants.Selected_Level == 1)
        {
            DisableFiringJoystick();
            DisableKickButton();
            DisableGernadeButton();
            DisableSuperMoveButton();
        }
        else if (Constants.Selected_Level == 2)
        {
            DisableFiringJoystick();
            DisableGernadeButton();
            DisableSuperMoveButton();
        
        }

        else if (Constants.Selected_Level == 3)
        {
            DisableFiringJoystick();
            DisableGernadeButton();
            DisableSuperMoveButton();
        }

        else if (Constants.Selected_Level == 4)
        {
            DisableFiringJoystick();
            DisableGernadeButton();
        }

        else if (Constants.Selected_Level == 5)
        {
            DisableGernadeButton();
        }
		if (Constants.onBat)
		{
			HUDscript.bat.SetActive(true);
		}

		// Only assets with mustKillEnemies set a kill target, taken from killEnemiesLimit.
		if (def.mustKillEnemies) 
		{
            Constants.mustKillEnemies = true;
            Constants.totalEnemies = def.killEnemiesLimit;
		}

        // This path spawns fire objects and places the scene but spawns no enemies and does not
        // call setCamAngle.
        spawnFireStuff();

		SetPositions ();
		
		yield return new WaitForFixedUpdate();
	}
   /// <summary>
   /// Copies the asset's camera angle into Constants and has the camera reapply it; needs an object
   /// tagged MainCamera with a CameraSecondOption component.
   /// </summary>
   void setCamAngle(StickManSpawnDef def)
   {
       Constants.SelectedCamAngle = def.CameraAngle;
       GameObject.FindGameObjectWithTag("MainCamera")
           .GetComponent<CameraSecondOption>().setCamAngle();
   }
	/// <summary>
	/// Loads one fixed survival asset, starts SurvivalSpawning by name, places the scene, and
	/// enables the player's NavMeshAgent only after SetPositions has moved the player and one fixed
	/// update has passed.
	/// </summary>
	IEnumerator Survival()
	{
		
		def = (StickManSpawnDef)Resources.Load("LevelDetails/SurvivalLevel", typeof(StickManSpawnDef));
        setCamAngle(def);
		HUDscript.setMissionDetailText( def.levelDescription.ToString());
		StartCoroutine("SurvivalSpawning");
		SetPositions ();
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION); 
		
		yield return new WaitForFixedUpdate();
		player.GetComponentInChildren<NavMeshAgent> ().enabled = true;
	}
	
	/// <summary>
	/// Copies level data from def into the scene: hints, player transform, escape checkpoint and
	/// optional pickups.
	/// </summary>
	public void SetPositions()
	{
        Constants.finalroom = def.finalDestRoomNo;
		HUDscript.timeToComplete = def.levelDuration;
        if (def.PopUpDes != null)
        {
           
            for (int i = 0; i < def.PopUpDes.Length; i++)
            {
                // Marks the hint active, then takes its light colour, transform, star count,
                // tutorial flags and hint lists from the asset entry with the same index.
                PopUpDes[i].GetComponent<HintDesc>().IsAcTive = true;
                Color emission = HintColor[def.PopUpDes[i].StarsEarned - 1];


                PopUpDes[i].gameObject.GetComponentInChildren<Light>().color = emission;
                PopUpDes[i].gameObject.transform.position = def.PopUpDes[i].gameObject.transform.position;
                PopUpDes[i].gameObject.transform.rotation = def.PopUpDes[i].gameObject.transform.rotation;
                PopUpDes[i].desc = def.PopUpDes[i].desc;
                PopUpDes[i].StarsEarned = def.PopUpDes[i].StarsEarned;
                PopUpDes[i].CameraTutorialHint = def.PopUpDes[i].CameraTutorialHint;
                PopUpDes[i].FileTutorialHint = def.PopUpDes[i].FileTutorialHint;
                PopUpDes[i].secondforcedpath = def.PopUpDes[i].secondforcedpath;
                PopUpDes[i].pushpathTutorial = def.PopUpDes[i].pushpathTutorial;
                PopUpDes[i].is_arrow_point_it = def.PopUpDes[i].is_arrow_point_it;
                PopUpDes[i].PushTutorialHint = def.PopUpDes[i].PushTutorialHint;
                PopUpDes[i].PullTutorialHint = def.PopUpDes[i].PullTutorialHint;
                PopUpDes[i].secondfileTutorial = def.PopUpDes[i].secondfileTutorial;
                PopUpDes[i].RodPathtutorial = def.PopUpDes[i].RodPathtutorial;
                PopUpDes[i].ToiletTutorialHint = def.PopUpDes[i].ToiletTutorialHint;
                PopUpDes[i].HammerTutorialHint = def.PopUpDes[i].HammerTutorialHint;
                // New arrays are built and filled element by element, so the scene hint does not
                // hold the asset's own arrays.
                PopUpDes[i].NextHint_ActivateList = new int[def.PopUpDes[i].NextHint_ActivateList.Length];
                PopUpDes[i].DisableHintList = new int[def.PopUpDes[i].DisableHintList.Length];
                for (int j = 0; j < def.PopUpDes[i].NextHint_ActivateList.Length; j++)
                {
                    PopUpDes[i].NextHint_ActivateList[j] = def.PopUpDes[i].NextHint_ActivateList[j];
                }
                for (int j = 0; j < def.PopUpDes[i].DisableHintList.Length; j++)
                {
                    PopUpDes[i].DisableHintList[j] = def.PopUpDes[i].DisableHintList[j];
                }
            }
        }
		// The player is found by tag, so exactly this tag must be on the player object.
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION); 
		player.transform.position = def.playerPosition.position;
		player.transform.rotation = def.playerPosition.rotation;

		// Escape levels move the checkpoint to the asset's marker; other levels hide both the
		// checkpoint and the guiding arrow.
		if (def.isEscapeLevel) 
		{
			escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
			escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
		}
		else
		{
            guidingArrow.SetActive(false);
            escapeCheckPoint.SetActive(false);
		}
      // Unity objects test false when unassigned, so each pickup is instantiated only if the asset
      // gives a transform for it.
      if (def.HammerPos)
      {
       GameObject Item=  Instantiate(Hammer);
       Item.transform.position = def.HammerPos.position;
       Item.transform.rotation = def.HammerPos.rotation;
      }
        if (def.WrenchPos)
        {
            GameObject Item= Instantiate(Wrench);
            Item.transform.position = def.WrenchPos.position;
            Item.transform.rotation = def.WrenchPos.rotation;
        }
        if (def.File)
        {
            GameObject Item = Instantiate(File);
            Item.transform.position = def.File.position;
            Item.transform.rotation = def.File.rotation;
        }
        if (def.GameCompleteObject)
        {
            GameObject Item = Instantiate(GameComp);
            Item.transform.position = def.GameCompleteObject.position;
            Item.transform.rotation = def.GameCompleteObject.rotation;
        }
        if (def.Key)
        {
            GameObject Item = Instantiate(KeyPrefab);
            Item.transform.position = def.Key.position;
            Item.transform.rotation = def.Key.rotation;
        }
        if (def.MainSwitch)
        {
            GameObject Item = Instantiate(MainSwitch);
            Item.transform.position = def.MainSwitch.position;
            Item.transform.rotation = def.MainSwitch.rotation;
        }
        if (def.TelePort)
        {
            GameObject Item = Instantiate(TelePort);
            Item.transform.position = def.TelePort.position;
            Item.transform.rotation = def.TelePort.rotation;
        }
        // Starting at 1 keeps the first hint active and deactivates every other scene hint,
        // including those just configured.
        for (int i = 1 ; i < PopUpDes.Length; i++)
        {
            PopUpDes[i].gameObject.SetActive(false);
        }
	
	}
	
	IEnumerator EscapeAndRiotLevels()
	{
        GAManager.Instance.LogDesignEvent("Escape:Mission" + Constants.Selected_Level + ":Start");
		// Loads "LevelDetails_StickMan/Lvl" plus the level number, for example
		// "LevelDetails_StickMan/Lvl7".
		def = (StickManSpawnDef)Resources.Load 
			("LevelDetails_StickMan/Lvl" + Constants.Selected_Level,
			 typeof(StickManSpawnDef));
		
		// Enemies are spawned before SetPositions, and the player's NavMeshAgent is enabled only
		// after one fixed update, once the player has been moved.
		spawnEnemies (enemyPrefabs);
        setCamAngle(def);
		  missionstring = Constants.ResolveTextSize(def.levelDescription.ToString(), 35);
		HUDscript.setMissionDetailText(missionstring);
        spawnFireStuff();
		SetPositions ();
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION); 
		
		yield return new WaitForFixedUpdate();
		player.GetComponentInChildren<NavMeshAgent> ().enabled = true;
	}
	
	/// <summary>
	/// Instantiates one enemy per spawn position in def and applies that position's transform,
	/// damage, health, drop and AI settings.
	/// </summary>
	void spawnEnemies(GameObject [] enemyPrefabList)
	{
		for(int i=0; i < def.positions.Length; i++)
		{
			
			GameObject enemy = Instantiate (enemyPrefabList[
			                                                
			                                                def.positions[i].prefabID]);

			enemy.transform.position = def.positions[i].transform.position;
			enemy.transform.rotation = def.positions[i].transform.rotation;
			// The prefab must carry AttackAnimationEventReciever, HealthController and
			// AIController, since their results are used without a null check.
			enemy.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = def.positions [i].damage;
			enemy.GetComponent<HealthController> ().health = def.positions [i].health;

			enemy.GetComponent<HealthController> ().dropType = def.positions [i].dropType;
			enemy.GetComponent<HealthController> ().dropValue = def.positions [i].dropValue;
            // An empty Target_Tag leaves the prefab's own primary target tag in place.
            if(def.Target_Tag!=string.Empty)
           {
            enemy.GetComponent<AIController>().PrimaryTarget_Tag = def.Target_Tag;
           }
			
			enemy.GetComponent<AIController> ().runThreshold = def.positions[i].runThreshold;
			enemy.GetComponent<AIController> ().have_key = def.positions[i].have_key;
			enemy.GetComponent<AIController> ().have_Gun = def.positions[i].have_gun;
          // Angry standing positions start the enemy with the Animator bool IsAngry set.
          if (def.positions[i].type == LevelPositionData.PositionType.STANDINGANGRY)
			{
				enemy.GetComponent<Animator> ().SetBool ("IsAngry", true);
			}
          // Patrol points are copied only when the position has a PetrolPositions component with a
          // non-empty list and the enemy has EnemyPetrol.
          if (def.positions[i].gameObject.GetComponent<PetrolPositions>() != null)
          {
              Transform[] points = def.positions[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;
              if (points != null && points.Length > 0 && enemy.GetComponent<EnemyPetrol>() != null)
              {
                  enemy.GetComponent<EnemyPetrol>().points = points;
              }
          }
			enemyObjects.Add(enemy);
		}
	}
	
	/// <summary>
	/// Sets isEnabled on the AI of every enemy spawned so far; enemies spawned later are not
	/// affected.
	/// </summary>
	public void EnableEnemies()
	{
		foreach(GameObject go in enemyObjects)
		{
			go.GetComponent<AIController> ().isEnabled = true;
		}
	}

    /// <summary>
    /// For each fire marker in def, instantiates the prefab chosen by its FireItemNumber at the
    /// marker's position and rotation; a null array spawns nothing.
    /// </summary>
    private void spawnFireStuff()
    {
        

        if (def.FireStuff != null)
        {
            foreach (GameObject Fire in def.FireStuff)
            {
                GameObject Item = Instantiate(FireStuff[Fire.GetComponent<FireStuff_data>().FireItemNumber]);
                Item.transform.position = Fire.transform.position;
                Item.transform.rotation = Fire.transform.rotation;
              
            }
        }
    }

	//button enable disable code

	bool offSpecial = true;
	/// <summary>
	/// Hides the super move button only while offSpecial is true.
	/// </summary>
	void DisableSuperMoveButton()
	{
		if(offSpecial)
		{
			HUDscript.special.SetActive(false);
		}
	}
	
	bool offBat = true;
	/// <summary>
	/// Hides the bat button only while offBat is true.
	/// </summary>
	void DisableBatButton()
	{
		if(offBat)
		{
			HUDscript.bat.SetActive(false);
		}
	}
	
	bool offKick = true;
	/// <summary>
	/// Hides the kick button only while offKick is true.
	/// </summary>
	void DisableKickButton()
	{
		if(offKick)
		{
            HUDscript.kick.SetActive(false);
		}
	}

    /// <summary>
    /// Unlike the buttons above, the grenade button and firing joystick are hidden with no flag
    /// check.
    /// </summary>
    void DisableGernadeButton()
    {
            HUDscript.Gernade.SetActive(false);
        
    }
    void DisableFiringJoystick()
    {
       
            HUDscript.FiringJoystick.SetActive(false);
      
    }
}
