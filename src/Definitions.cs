/*
 * Sets up and migrates the game's saved data in PlayerPrefs when its component wakes, then removes
 * the component. Awake reads coins and best scores and clamps the stored coin count. When the
 * stored "buildVersion" is below version, it rewrites a list of keys with their own values, sets
 * "continues" to 3 and rewrites the whole mission table through DefineMissions. If no mission
 * table existed before the launch, ResetMissions clears the current-mission slot and
 * DefineMissions writes the table again, followed by starting values for a new player. A current
 * mission of 0 then leads to Missions.MakeCurrent(1), and an "AchNumber" of 0 leads to
 * DefineAchievements.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

/// <summary>
/// Unity serializes the public int fields below. Awake sets version itself and fills the other
/// three from PlayerPrefs before using them, so values typed into the inspector never reach any
/// PlayerPrefs write in this class.
/// </summary>
[Serializable]
public class Definitions : MonoBehaviour
{
    /// <summary>
    /// Save version that Awake compares with the stored "buildVersion" key. Its value comes from
    /// the assignment in Awake, not from the inspector.
    /// </summary>
    public int version;
    /// <summary>
    /// Coin count as read from "MyMoney" at wake, before any clamp. A negative stored value stays
    /// negative in this field even though the stored copy is raised to 0.
    /// </summary>
    public int coins;
    /// <summary>
    /// Best single-player score, copied from "BestScore" at wake and written back unchanged in the
    /// upgrade block.
    /// </summary>
    public int singleScore;
    /// <summary>
    /// Best co-op score, copied from "BestScoreCoop" at wake and written back unchanged in the
    /// upgrade block.
    /// </summary>
    public int coopScore;

    /// <summary>
    /// Runs the whole load-and-migrate pass in one call. On a fresh install, "buildVersion" reads
    /// 0, so the upgrade block runs and defines the table. Because missionTable was read as 0
    /// before that, the table is then cleared and defined again with new-player values.
    /// "currentMission_N" is still 0 at that point, so mission 1 is made current, and "AchNumber"
    /// is 0, so the achievements are written. An upgrade with a stored table runs only the upgrade
    /// block and the two zero checks.
    /// </summary>
    public virtual void Awake ()
    {
        // Raising this constant is what reruns the upgrade block on existing installs. With 14
        // here, a stored "buildVersion" of 13 passes the < test, the block runs, and 14 is stored
        // so that later launches skip it.
        version = 13;
        // PlayerPrefs.GetInt returns 0 for a key that has never been written, so on a fresh
        // install coins and both scores start at 0.
        coins = PlayerPrefs.GetInt("MyMoney");
        singleScore = PlayerPrefs.GetInt("BestScore");
        coopScore = PlayerPrefs.GetInt("BestScoreCoop");		
        // Read before the migration block, whose DefineMissions stores the table.
        int missionTable = PlayerPrefs.GetInt("Mission1_N");
        // Runs on every launch, not only on upgrades. Mathf.Max keeps the stored coin count at 0
        // or above: a stored -40 is rewritten as 0 and 250 as 250. A missing key is written as 0,
        // so "MyMoney" exists in storage after the first launch.
        PlayerPrefs.SetInt("MyMoney",Mathf.Max(coins,0));	
        // A missing "buildVersion" reads as 0, so a fresh install also enters this block. After its
        // first write the stored value equals version, so the block runs once per version bump.
        if (PlayerPrefs.GetInt("buildVersion") < version)
        {                
            PlayerPrefs.SetInt("buildVersion", version);
            // Writes the same clamped value as above again.
            PlayerPrefs.SetInt("MyMoney",Mathf.Max(coins,0));	
            // Both score keys are written back from the fields read at wake, so they keep their
            // values. The same two keys are copied again near the end of this list.
            PlayerPrefs.SetInt("BestScore",singleScore);	
            PlayerPrefs.SetInt("BestScoreCoop",coopScore);	
            // Sets the continues count to 3 on every upgrade. A line below rewrites the key with
            // the value it has at that moment.
            PlayerPrefs.SetInt("continues",3);
            // From here, each line reads a key and writes the same value back. For a key that has
            // never been set, the read gives the default and the write creates the key with that
            // default, so after the block every listed key exists in storage. Values already
            // present keep what they held.
            PlayerPrefs.SetInt("hero", PlayerPrefs.GetInt("hero"));                    
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score"));                
            // Copied before DefineMissions runs. If it is 0 here it stays 0, and the check after
            // the fresh-install branch then makes mission 1 current.
            PlayerPrefs.SetInt("currentMission_N", PlayerPrefs.GetInt("currentMission_N")); 
            // A missing "chosenCostume" is stored as the GetString default. The fresh-install
            // branch below replaces it with "hero" when no mission table existed before this
            // launch.
            PlayerPrefs.SetString("chosenCostume", PlayerPrefs.GetString("chosenCostume"));                    
            // Created as 0 when missing. The fresh-install branch then stores 1000, so only a
            // launch without a stored mission table gets that starting value.
            PlayerPrefs.SetInt("lowestPrice", PlayerPrefs.GetInt("lowestPrice"));        
            // Any stored "magnet" value is copied here, but DefineMissions at the end of this
            // block sets "magnet" to 1. After a version bump the key therefore holds 1, whatever
            // it held before.
            PlayerPrefs.SetInt("magnet", PlayerPrefs.GetInt("magnet"));                    
            PlayerPrefs.SetInt("elf", PlayerPrefs.GetInt("elf")); 
            PlayerPrefs.SetInt("gwinch", PlayerPrefs.GetInt("gwinch")); 
            PlayerPrefs.SetInt("bloodMoney", PlayerPrefs.GetInt("bloodMoney")); 
            PlayerPrefs.SetInt("goldDigger", PlayerPrefs.GetInt("goldDigger")); 
            PlayerPrefs.SetInt("coinDoubler", PlayerPrefs.GetInt("coinDoubler")); 
            PlayerPrefs.SetInt("badchick", PlayerPrefs.GetInt("badchick")); 
            PlayerPrefs.SetInt("dragon", PlayerPrefs.GetInt("dragon")); 
            PlayerPrefs.SetInt("hypersuit", PlayerPrefs.GetInt("hypersuit")); 
            PlayerPrefs.SetInt("luchador", PlayerPrefs.GetInt("luchador")); 
            PlayerPrefs.SetInt("mj", PlayerPrefs.GetInt("mj")); 
            PlayerPrefs.SetInt("norris", PlayerPrefs.GetInt("norris")); 
            PlayerPrefs.SetInt("robot", PlayerPrefs.GetInt("robot")); 
            PlayerPrefs.SetInt("santa", PlayerPrefs.GetInt("santa")); 
            PlayerPrefs.SetInt("scarecrow", PlayerPrefs.GetInt("scarecrow")); 
            PlayerPrefs.SetInt("seagel", PlayerPrefs.GetInt("seagel")); 
            PlayerPrefs.SetInt("spaceape", PlayerPrefs.GetInt("spaceape")); 
            PlayerPrefs.SetInt("spacesheep", PlayerPrefs.GetInt("spacesheep")); 
            PlayerPrefs.SetInt("spaceWolf", PlayerPrefs.GetInt("spaceWolf")); 
            PlayerPrefs.SetInt("vintage", PlayerPrefs.GetInt("vintage")); 
            // Keys that begin with a digit are ordinary string keys to PlayerPrefs and are copied
            // like the others.
            PlayerPrefs.SetInt("2chance", PlayerPrefs.GetInt("2chance")); 
            PlayerPrefs.SetInt("3upgrades", PlayerPrefs.GetInt("3upgrades")); 
            PlayerPrefs.SetInt("continues", PlayerPrefs.GetInt("continues")); 
            PlayerPrefs.SetInt("spaceShip3", PlayerPrefs.GetInt("spaceShip3")); 
            PlayerPrefs.SetInt("spaceShip4", PlayerPrefs.GetInt("spaceShip4")); 
            PlayerPrefs.SetInt("spaceShip2", PlayerPrefs.GetInt("spaceShip2")); 
            PlayerPrefs.SetInt("3hearts", PlayerPrefs.GetInt("3hearts")); 
            PlayerPrefs.SetInt("airdropParadise", PlayerPrefs.GetInt("airdropParadise")); 
            PlayerPrefs.SetInt("chicks4life", PlayerPrefs.GetInt("chicks4life")); 
            PlayerPrefs.SetInt("doubleJump", PlayerPrefs.GetInt("doubleJump")); 
            PlayerPrefs.SetInt("menage", PlayerPrefs.GetInt("menage")); 
            PlayerPrefs.SetInt("cologne", PlayerPrefs.GetInt("cologne")); 
            PlayerPrefs.SetInt("mines", PlayerPrefs.GetInt("mines")); 
            PlayerPrefs.SetInt("chickhammer", PlayerPrefs.GetInt("chickhammer")); 
            PlayerPrefs.SetInt("blade", PlayerPrefs.GetInt("blade")); 
            PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car")); 
            PlayerPrefs.SetInt("BestScore", PlayerPrefs.GetInt("BestScore")); 
            PlayerPrefs.SetInt("BestScoreCoop", PlayerPrefs.GetInt("BestScoreCoop")); 
            // A missing "Mission1_N" is written as 0 here. DefineMissions at the end of the block
            // then sets it to 1 in the same pass.
            PlayerPrefs.SetInt("Mission1_N", PlayerPrefs.GetInt("Mission1_N")); 
            // Of the currentMission_ keys, only "currentMission_N" and this reward key are in the
            // copy list. The rest of that set stays as it is unless ResetMissions runs below.
            PlayerPrefs.SetInt("currentMission_Reward", PlayerPrefs.GetInt("currentMission_Reward")); 
            // A missing "tutorial" key is created as 0 here. The fresh-install branch also writes
            // 0, so both paths leave a new player at 0.
            PlayerPrefs.SetInt("tutorial", PlayerPrefs.GetInt("tutorial")); 
                    // Rewrites every MissionN_ key of the table from literals, so changes to
                    // mission text, goals or rewards reach existing installs only through a
                    // version bump. It also sets "magnet" to 1 and "Mission1_N" to 1.
                    DefineMissions();
        }

            // Taken when no mission table was stored before this launch, as on a fresh install.
            if (missionTable==0)
            {
                // Runs before DefineMissions, but the two touch separate key sets: this call
                // writes only currentMission_ keys, while DefineMissions writes only MissionN_
                // keys and "magnet".
                ResetMissions();
                // On a fresh install, the upgrade block has already written the table during this
                // same Awake, so this call writes identical values. It is the only table write
                // when "buildVersion" is already current but "Mission1_N" read as 0.
                DefineMissions();
                // Seeds starting values for a player with no mission table. "magnet" is also set
                // to 1 inside DefineMissions, so the "magnet" line below repeats that value.
                PlayerPrefs.SetInt("tutorial",0);
                PlayerPrefs.SetInt("lowestPrice",1000);
                PlayerPrefs.SetInt("magnet",1);
                // "hero" is set to 1, and the costume string below names that same key.
                PlayerPrefs.SetInt("hero",1);
                PlayerPrefs.SetString("chosenCostume","hero");
            }
		
        // With no current mission, the first of the table becomes current.
        if (PlayerPrefs.GetInt("currentMission_N")==0)
            Missions.MakeCurrent(1);

        // Unlike the mission table, this call sits outside the version block, so raising version
        // alone does not rewrite any achievement key.
        if (PlayerPrefs.GetInt("AchNumber")==0) 
            DefineAchievements();

        // Destroys only this component, not its GameObject. Unity removes it after the current
        // update, so nothing on this instance runs again once Awake has finished.
        Object.Destroy(this);
    }
	
    /// <summary>
    /// Writes an empty state to the current-mission slot: number and reward 0, title and word
    /// empty, and eleven keys per objective for four objectives, each set to 0 or empty. The slot
    /// names the objective kind "_id" and adds "_complete" and "_numberOf", keys that the MissionN_
    /// table written by DefineMissions does not have.
    /// </summary>
    public virtual void ResetMissions ()
    {
        // 0 here is the value that Awake tests right after the fresh-install branch; finding it,
        // Awake calls Missions.MakeCurrent(1).
        PlayerPrefs.SetInt("currentMission_N", 0); 
        PlayerPrefs.SetString("currentMission_Title", string.Empty);
        PlayerPrefs.SetInt("currentMission_Reward", 0);
        PlayerPrefs.SetString("currentMission_Word", string.Empty);
        // First objective of the slot. The three groups after it repeat the same eleven suffixes
        // with Obj2, Obj3 and Obj4.
        PlayerPrefs.SetInt("currentMission_Obj1_id", 0); 
        PlayerPrefs.SetInt("currentMission_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("currentMission_Obj1_Var2", 0); 
        PlayerPrefs.SetString("currentMission_Obj1_Title", string.Empty); 
        PlayerPrefs.SetString("currentMission_Obj1_Tip", string.Empty); 
        PlayerPrefs.SetInt("currentMission_Obj1_goal", 0); 
        PlayerPrefs.SetInt("currentMission_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("currentMission_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("currentMission_Obj1_Resets", 0); 
        PlayerPrefs.SetInt("currentMission_Obj1_complete", 0); 		
        PlayerPrefs.SetInt("currentMission_Obj1_numberOf", 0); 		
        PlayerPrefs.SetInt("currentMission_Obj2_id", 0); 
        PlayerPrefs.SetInt("currentMission_Obj2_Var1", 0); 
        PlayerPrefs.SetInt("currentMission_Obj2_Var2", 0); 
        PlayerPrefs.SetString("currentMission_Obj2_Title", string.Empty); 
        PlayerPrefs.SetString("currentMission_Obj2_Tip", string.Empty); 
        PlayerPrefs.SetInt("currentMission_Obj2_goal", 0); 
        PlayerPrefs.SetInt("currentMission_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("currentMission_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("currentMission_Obj2_Resets", 0); 
        PlayerPrefs.SetInt("currentMission_Obj2_complete", 0);		
        PlayerPrefs.SetInt("currentMission_Obj2_numberOf", 0);		
        PlayerPrefs.SetInt("currentMission_Obj3_id", 0); 
        PlayerPrefs.SetInt("currentMission_Obj3_Var1", 0); 
        PlayerPrefs.SetInt("currentMission_Obj3_Var2", 0); 
        PlayerPrefs.SetString("currentMission_Obj3_Title", string.Empty); 
        PlayerPrefs.SetString("currentMission_Obj3_Tip", string.Empty); 
        PlayerPrefs.SetInt("currentMission_Obj3_goal", 0); 
        PlayerPrefs.SetInt("currentMission_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("currentMission_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("currentMission_Obj3_Resets", 0); 
        PlayerPrefs.SetInt("currentMission_Obj3_complete", 0);		
        PlayerPrefs.SetInt("currentMission_Obj3_numberOf", 0);		
        // Objective 4 closes the slot, matching the four objectives, Obj1 to Obj4, that each
        // mission in the table defines.
        PlayerPrefs.SetInt("currentMission_Obj4_id", 0); 
        PlayerPrefs.SetInt("currentMission_Obj4_Var1", 0); 		
        PlayerPrefs.SetInt("currentMission_Obj4_Var2", 0); 		
        PlayerPrefs.SetString("currentMission_Obj4_Title", string.Empty); 
        PlayerPrefs.SetString("currentMission_Obj4_Tip", string.Empty); 
        PlayerPrefs.SetInt("currentMission_Obj4_goal", 0); 
        PlayerPrefs.SetInt("currentMission_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("currentMission_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("currentMission_Obj4_Resets", 0); 
        PlayerPrefs.SetInt("currentMission_Obj4_complete", 0);		
        PlayerPrefs.SetInt("currentMission_Obj4_numberOf", 0);
    }
	
    /// <summary>
    /// Writes a fixed table of 16 missions under the prefixes "Mission1_" to "Mission16_", plus
    /// "magnet" set to 1. Each mission has _N equal to its number, a _Title, a _Reward and four
    /// objectives. Every mission except the first also has a _Word, which is "none" in most of
    /// them. Each objective stores its kind under the bare "MissionN_ObjK" key, along with _Var1,
    /// _Var2, _Title, _goal, _GoalType, _OneRun and _Resets; only some objectives have a _Tip.
    /// Every value is a literal, so repeated calls write the same data.
    /// </summary>
    public virtual void DefineMissions ()
    {
        // Sets "magnet" to 1 on every call, so any stored value is replaced each time the table is
        // written, both in the version block and in the fresh-install branch.
        PlayerPrefs.SetInt("magnet",1);
        // mission 1
        PlayerPrefs.SetInt("Mission1_N", 1); 
        PlayerPrefs.SetString("Mission1_Title", "learning to play");
        PlayerPrefs.SetInt("Mission1_Reward", 150);		
        // objective 1
        PlayerPrefs.SetInt("Mission1_Obj1", 11); 
        PlayerPrefs.SetInt("Mission1_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission1_Obj1_Var2", 0); 		
        PlayerPrefs.SetString("Mission1_Obj1_Title", "complete the tutorial"); 
        PlayerPrefs.SetString("Mission1_Obj1_Tip", "tap to jump. hold for longer jumps. ta daaa..!");
        PlayerPrefs.SetInt("Mission1_Obj1_goal", 1); 
        PlayerPrefs.SetInt("Mission1_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission1_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission1_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission1_Obj2", 3); 
        PlayerPrefs.SetInt("Mission1_Obj2_Var1", 0); 
        PlayerPrefs.SetInt("Mission1_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission1_Obj2_Title", "save 3 chicks"); 
        PlayerPrefs.SetString("Mission1_Obj2_Tip", "to save a chick simply carry her to her ship");
        // The goal carries the count named in the title, 3 chicks here. Count-style objectives
        // follow this pattern, as with 500 coins in Mission2_Obj2.
        PlayerPrefs.SetInt("Mission1_Obj2_goal", 3); 
        PlayerPrefs.SetInt("Mission1_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission1_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission1_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission1_Obj3", 2); 
        PlayerPrefs.SetInt("Mission1_Obj3_Var1", 0); 
        PlayerPrefs.SetInt("Mission1_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission1_Obj3_Title", "collect 150 coins on one run"); 
        PlayerPrefs.SetInt("Mission1_Obj3_goal", 150); 
        PlayerPrefs.SetInt("Mission1_Obj3_GoalType", 0); 
        // _OneRun and _Resets are separate flags. This objective sets both, Mission2_Obj2 sets
        // only _Resets, and Mission2_Obj4 sets only _OneRun.
        PlayerPrefs.SetInt("Mission1_Obj3_OneRun", 1); 
        // Every kind 2 objective in the table has _Resets 1. The only other objective with _Resets
        // 1 is Mission2_Obj3.
        PlayerPrefs.SetInt("Mission1_Obj3_Resets", 1); 
        // objective 4
        PlayerPrefs.SetInt("Mission1_Obj4", 6); 
        PlayerPrefs.SetInt("Mission1_Obj4_Var1", 0); 
        PlayerPrefs.SetInt("Mission1_Obj4_Var2", 0); 		
        PlayerPrefs.SetString("Mission1_Obj4_Title", "finish 4 spaceship rides"); 
        PlayerPrefs.SetInt("Mission1_Obj4_goal", 4); 
        // GoalType 1 with the count of rides in goal and Var1 left at 0, which is unlike the
        // layout used in Mission2_Obj3, where the title's number sits in Var1.
        PlayerPrefs.SetInt("Mission1_Obj4_GoalType", 1); 
        PlayerPrefs.SetInt("Mission1_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission1_Obj4_Resets", 0); 
        // mission 2
        PlayerPrefs.SetInt("Mission2_N", 2); 
        PlayerPrefs.SetString("Mission2_Title", "a new hero is born");
        // Letter-collection objectives, id 5, pair with this word. The goal equals the word
        // length: "ufo" has 3 letters and Obj4 goal is 3, "love" 4 and 4, "rambo" 5 and 5,
        // "galaxy" 6 and 6, "bananas" 7 and 7, "abducted" 8 and 8.
        PlayerPrefs.SetString("Mission2_Word", "ufo");
        PlayerPrefs.SetInt("Mission2_Reward", 225);				
        // objective 1
        PlayerPrefs.SetInt("Mission2_Obj1", 3); 
        PlayerPrefs.SetInt("Mission2_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission2_Obj1_Var2", 0); 		
        PlayerPrefs.SetString("Mission2_Obj1_Title", "save 10 chicks"); 
        PlayerPrefs.SetInt("Mission2_Obj1_goal", 10); 
        PlayerPrefs.SetInt("Mission2_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission2_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission2_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission2_Obj2", 2); 
        PlayerPrefs.SetInt("Mission2_Obj2_Var1", 0); 
        PlayerPrefs.SetInt("Mission2_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission2_Obj2_Title", "collect 500 coins"); 
        PlayerPrefs.SetInt("Mission2_Obj2_goal", 500); 
        PlayerPrefs.SetInt("Mission2_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission2_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission2_Obj2_Resets", 1); 
        // objective 3
        PlayerPrefs.SetInt("Mission2_Obj3", 7); 
        // The title's number, 2 seconds, is stored in Var1, and goal is 1. Ten of the fifteen
        // GoalType 1 objectives use this layout, such as Mission5_Obj1 with 6500 and
        // Mission15_Obj1 with 20000. Most of the rest keep Var1 at 0 and put the number in goal,
        // as Mission7_Obj1 does with 3.
        PlayerPrefs.SetInt("Mission2_Obj3_Var1", 2);
        PlayerPrefs.SetInt("Mission2_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission2_Obj3_Title", "stay off the ground for 2 seconds"); 
        PlayerPrefs.SetString("Mission2_Obj3_Tip", "hold your finger on the screen for longer jumps!");
        PlayerPrefs.SetInt("Mission2_Obj3_goal", 1); 
        PlayerPrefs.SetInt("Mission2_Obj3_GoalType", 1); 
        PlayerPrefs.SetInt("Mission2_Obj3_OneRun", 1); 
        PlayerPrefs.SetInt("Mission2_Obj3_Resets", 1); 
        // objective 4
        PlayerPrefs.SetInt("Mission2_Obj4", 5); 
        PlayerPrefs.SetInt("Mission2_Obj4_Var1", 0); 
        PlayerPrefs.SetInt("Mission2_Obj4_Var2", 0); 		
        PlayerPrefs.SetString("Mission2_Obj4_Title", "collect the word u.f.o"); 
        PlayerPrefs.SetString("Mission2_Obj4_Tip", "collect each of the letters until you have the full word");
        PlayerPrefs.SetInt("Mission2_Obj4_goal", 3); 
        PlayerPrefs.SetInt("Mission2_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission2_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission2_Obj4_Resets", 0); 
        // mission 3
        PlayerPrefs.SetInt("Mission3_N", 3); 
        PlayerPrefs.SetString("Mission3_Title", "collect to upgrade");
        PlayerPrefs.SetString("Mission3_Word", "none");
        PlayerPrefs.SetInt("Mission3_Reward", 300);				
        // objective 1
        PlayerPrefs.SetInt("Mission3_Obj1", 2); 
        PlayerPrefs.SetInt("Mission3_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission3_Obj1_Var2", 0); 		
        PlayerPrefs.SetString("Mission3_Obj1_Title", "collect 1000 coins"); 
        PlayerPrefs.SetString("Mission3_Obj1_Tip", "spaceship rides. that is the place for coins.");
        PlayerPrefs.SetInt("Mission3_Obj1_goal", 1000); 
        PlayerPrefs.SetInt("Mission3_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission3_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission3_Obj1_Resets", 1); 
        // objective 2
        PlayerPrefs.SetInt("Mission3_Obj2", 6); 
        // Kind 6 pairs with spaceship-ride titles in missions 1 to 15. Here Var1 holds the coin
        // amount, 150, with goal 1, while Mission7_Obj3 uses Var1 25 with a goal of 5 rides.
        PlayerPrefs.SetInt("Mission3_Obj2_Var1", 150);
        PlayerPrefs.SetInt("Mission3_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission3_Obj2_Title", "collect 150 coins on one spaceship ride"); 
        PlayerPrefs.SetString("Mission3_Obj2_Tip", "spaceship rides. that is the place for coins.");
        PlayerPrefs.SetInt("Mission3_Obj2_goal", 1); 
        PlayerPrefs.SetInt("Mission3_Obj2_GoalType", 1); 
        PlayerPrefs.SetInt("Mission3_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission3_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission3_Obj3", 9); 
        PlayerPrefs.SetInt("Mission3_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission3_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission3_Obj3_Title", "purchase one item from the store"); 
        PlayerPrefs.SetString("Mission3_Obj3_Tip", "the store is where you can use your coins to upgrade.");
        PlayerPrefs.SetInt("Mission3_Obj3_goal", 1); 
        PlayerPrefs.SetInt("Mission3_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission3_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission3_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission3_Obj4", 12); 
        PlayerPrefs.SetInt("Mission3_Obj4_Var1", 0); 
        PlayerPrefs.SetInt("Mission3_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission3_Obj4_Title", "pick 1 airdrop"); 
        PlayerPrefs.SetString("Mission3_Obj4_Tip", "airdrops contain gadgets to aid you in your missions!");
        PlayerPrefs.SetInt("Mission3_Obj4_goal", 1); 
        PlayerPrefs.SetInt("Mission3_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission3_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission3_Obj4_Resets", 0); 
        // mission 4
        PlayerPrefs.SetInt("Mission4_N", 4); 
        PlayerPrefs.SetString("Mission4_Title", "love is in the hair");
        PlayerPrefs.SetString("Mission4_Word", "love");
        PlayerPrefs.SetInt("Mission4_Reward", 425);				
        // objective 1
        PlayerPrefs.SetInt("Mission4_Obj1", 3); 
        PlayerPrefs.SetInt("Mission4_Obj1_Var1", 0); 
        // Among kind 3 objectives in missions 1 to 15, Var2 varies with the hair colour in the
        // title: 2 with blonde here, 1 with brunette in Obj2, 3 with redhead in Mission14_Obj4,
        // and 0 where no colour is named.
        PlayerPrefs.SetInt("Mission4_Obj1_Var2", 2); 		
        PlayerPrefs.SetString("Mission4_Obj1_Title", "save 5 blonde chicks"); 
        PlayerPrefs.SetString("Mission4_Obj1_Tip", "blonde as in yellow haired! ");
        PlayerPrefs.SetInt("Mission4_Obj1_goal", 5); 
        PlayerPrefs.SetInt("Mission4_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission4_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission4_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission4_Obj2", 3); 
        PlayerPrefs.SetInt("Mission4_Obj2_Var1", 0); 
        PlayerPrefs.SetInt("Mission4_Obj2_Var2", 1); 		
        PlayerPrefs.SetString("Mission4_Obj2_Title", "save 5 brunette chicks"); 
        PlayerPrefs.SetString("Mission4_Obj2_Tip", "brunette as in dark haired! ");
        PlayerPrefs.SetInt("Mission4_Obj2_goal", 5); 
        PlayerPrefs.SetInt("Mission4_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission4_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission4_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission4_Obj3", 10); 
        PlayerPrefs.SetInt("Mission4_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission4_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission4_Obj3_Title", "carry one chick and then swap for another"); 
        PlayerPrefs.SetString("Mission4_Obj3_Tip", "to swap chicks, pick a chick while carrying another!");
        // Kind 10 appears here with goal 1 and in Mission13_Obj2 with goal 10 on one run; each
        // goal matches the count in its title.
        PlayerPrefs.SetInt("Mission4_Obj3_goal", 1); 
        PlayerPrefs.SetInt("Mission4_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission4_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission4_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission4_Obj4", 5); 
        PlayerPrefs.SetInt("Mission4_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission4_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission4_Obj4_Title", "collect the word l.o.v.e."); 
        PlayerPrefs.SetInt("Mission4_Obj4_goal", 4); 
        PlayerPrefs.SetInt("Mission4_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission4_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission4_Obj4_Resets", 0); 
        // mission 5
        PlayerPrefs.SetInt("Mission5_N", 5); 
        PlayerPrefs.SetString("Mission5_Title", "focusing on score");
        PlayerPrefs.SetString("Mission5_Word", "none");
        PlayerPrefs.SetInt("Mission5_Reward", 555);				
        // objective 1
        PlayerPrefs.SetInt("Mission5_Obj1", 1); 
        PlayerPrefs.SetInt("Mission5_Obj1_Var1", 6500); 
        PlayerPrefs.SetInt("Mission5_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission5_Obj1_Title", "get 6500 points at the end of one run"); 
        PlayerPrefs.SetString("Mission5_Obj1_Tip", "connect with your friends and beat their score!");
        PlayerPrefs.SetInt("Mission5_Obj1_goal", 1); 
        PlayerPrefs.SetInt("Mission5_Obj1_GoalType", 1); 
        PlayerPrefs.SetInt("Mission5_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission5_Obj1_Resets", 0);
        // objective 2
        PlayerPrefs.SetInt("Mission5_Obj2", 3); 
        PlayerPrefs.SetInt("Mission5_Obj2_Var1", 0);
        PlayerPrefs.SetInt("Mission5_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission5_Obj2_Title", "save 5 chicks on one run"); 
        PlayerPrefs.SetString("Mission5_Obj2_Tip", "saving chicks is the key to high scores!");
        PlayerPrefs.SetInt("Mission5_Obj2_goal", 5); 
        PlayerPrefs.SetInt("Mission5_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission5_Obj2_OneRun", 1); 
        PlayerPrefs.SetInt("Mission5_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission5_Obj3", 2); 
        PlayerPrefs.SetInt("Mission5_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission5_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission5_Obj3_Title", "collect 500 coins on one run"); 
        PlayerPrefs.SetString("Mission5_Obj3_Tip", "coins give you points as well. money is overrated..!");
        PlayerPrefs.SetInt("Mission5_Obj3_goal", 500); 
        PlayerPrefs.SetInt("Mission5_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission5_Obj3_OneRun", 1); 
        PlayerPrefs.SetInt("Mission5_Obj3_Resets", 1); 
        // objective 4
        PlayerPrefs.SetInt("Mission5_Obj4", 4); 
        PlayerPrefs.SetInt("Mission5_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission5_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission5_Obj4_Title", "kill 3 bad guys on one run"); 
        PlayerPrefs.SetString("Mission5_Obj4_Tip", "stepping on green slimes counts as 1 kill.");
        PlayerPrefs.SetInt("Mission5_Obj4_goal", 3); 
        PlayerPrefs.SetInt("Mission5_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission5_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission5_Obj4_Resets", 0); 
        // mission 6
        PlayerPrefs.SetInt("Mission6_N", 6); 
        PlayerPrefs.SetString("Mission6_Title", "deadly intentions");
        PlayerPrefs.SetString("Mission6_Word", "rambo");
        PlayerPrefs.SetInt("Mission6_Reward", 750);				
        // objective 1
        PlayerPrefs.SetInt("Mission6_Obj1", 4); 
        PlayerPrefs.SetInt("Mission6_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission6_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission6_Obj1_Title", "kill 6 bad guys on one run"); 
        PlayerPrefs.SetString("Mission6_Obj1_Tip", "some airdrops make killing much easier");
        PlayerPrefs.SetInt("Mission6_Obj1_goal", 6); 
        PlayerPrefs.SetInt("Mission6_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission6_Obj1_OneRun", 1); 
        PlayerPrefs.SetInt("Mission6_Obj1_Resets", 0);
        // objective 2
        PlayerPrefs.SetInt("Mission6_Obj2", 4); 
        PlayerPrefs.SetInt("Mission6_Obj2_Var1", 0);
        // Among kind 4 objectives, Var2 pairs with the means of killing named in the title: 1 with
        // asteroids here and in Mission10_Obj1, 2 with a rock in Obj3, and 3 with fire or
        // explosions in Mission9_Obj3.
        PlayerPrefs.SetInt("Mission6_Obj2_Var2", 1); 		
        PlayerPrefs.SetString("Mission6_Obj2_Title", "kill 1 bad guy with an asteroid"); 
        PlayerPrefs.SetString("Mission6_Obj2_Tip", "jump on asteroids to push them onto enemies");
        PlayerPrefs.SetInt("Mission6_Obj2_goal", 1); 
        PlayerPrefs.SetInt("Mission6_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission6_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission6_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission6_Obj3", 4); 
        PlayerPrefs.SetInt("Mission6_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission6_Obj3_Var2", 2); 		
        PlayerPrefs.SetString("Mission6_Obj3_Title", "kill 1 bad guy with a rock"); 
        PlayerPrefs.SetString("Mission6_Obj3_Tip", "push a rock onto enemies to kill them");
        PlayerPrefs.SetInt("Mission6_Obj3_goal", 1); 
        PlayerPrefs.SetInt("Mission6_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission6_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission6_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission6_Obj4", 5); 
        PlayerPrefs.SetInt("Mission6_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission6_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission6_Obj4_Title", "collect the word r.a.m.b.o."); 
        PlayerPrefs.SetString("Mission6_Obj4_Tip", "jump on asteroids to push them onto enemies");
        PlayerPrefs.SetInt("Mission6_Obj4_goal", 5); 
        PlayerPrefs.SetInt("Mission6_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission6_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission6_Obj4_Resets", 0); 
        // mission 7
        PlayerPrefs.SetInt("Mission7_N", 7); 
        PlayerPrefs.SetString("Mission7_Title", "bonus mission");
        PlayerPrefs.SetString("Mission7_Word", "none");
        PlayerPrefs.SetInt("Mission7_Reward", 1000);				
        // objective 1
        PlayerPrefs.SetInt("Mission7_Obj1", 7); 
        PlayerPrefs.SetInt("Mission7_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission7_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission7_Obj1_Title", "stay off the ground for 3 seconds"); 
        PlayerPrefs.SetInt("Mission7_Obj1_goal", 3); 
        PlayerPrefs.SetInt("Mission7_Obj1_GoalType", 1); 
        PlayerPrefs.SetInt("Mission7_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission7_Obj1_Resets", 0);
        // objective 2
        PlayerPrefs.SetInt("Mission7_Obj2", 888); 
        PlayerPrefs.SetInt("Mission7_Obj2_Var1", 1);
        PlayerPrefs.SetInt("Mission7_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission7_Obj2_Title", "dont save any chick for one run"); 
        PlayerPrefs.SetInt("Mission7_Obj2_goal", 1); 
        PlayerPrefs.SetInt("Mission7_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission7_Obj2_OneRun", 1); 
        PlayerPrefs.SetInt("Mission7_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission7_Obj3", 6); 
        PlayerPrefs.SetInt("Mission7_Obj3_Var1", 25);
        PlayerPrefs.SetInt("Mission7_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission7_Obj3_Title", "get less than 25 coins on 5 spaceship rides"); 
        PlayerPrefs.SetInt("Mission7_Obj3_goal", 5); 
        // This is the only objective in the table with GoalType 2. Its goal of 5 counts rides, and
        // Var1 25 is the coin bound named in the title.
        PlayerPrefs.SetInt("Mission7_Obj3_GoalType", 2); 
        PlayerPrefs.SetInt("Mission7_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission7_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission7_Obj4", 8); 
        PlayerPrefs.SetInt("Mission7_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission7_Obj4_Var2", 0); 
        // Kind 8 appears here with goal 20 and in Mission14_Obj3 with goal 150; both count
        // basketball touches named in their titles.
        PlayerPrefs.SetString("Mission7_Obj4_Title", "touch the basketball 20 times"); 
        PlayerPrefs.SetString("Mission7_Obj4_Tip", "hitting the basketball earns you coins");
        PlayerPrefs.SetInt("Mission7_Obj4_goal", 20); 
        PlayerPrefs.SetInt("Mission7_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission7_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission7_Obj4_Resets", 0); 
        // mission 8
        PlayerPrefs.SetInt("Mission8_N", 8); 
        PlayerPrefs.SetString("Mission8_Title", "know your enemy");
        PlayerPrefs.SetString("Mission8_Word", "none");
        PlayerPrefs.SetInt("Mission8_Reward", 850);				
        // objective 1
        PlayerPrefs.SetInt("Mission8_Obj1", 4); 
        // In mission 8 the four kill objectives differ in Var1, which runs 1 to 4 and pairs each
        // value with one enemy named in the title. Elsewhere, Mission12_Obj3 uses 5 with
        // sharkshooters, Mission14_Obj2 uses 8 with enemy ships, and Var1 0 goes with titles that
        // name no enemy, such as Mission6_Obj1.
        PlayerPrefs.SetInt("Mission8_Obj1_Var1", 1); 
        PlayerPrefs.SetInt("Mission8_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission8_Obj1_Title", "kill 10 slimes on one run"); 
        PlayerPrefs.SetString("Mission8_Obj1_Tip", "slimes are green and have only one eye");
        PlayerPrefs.SetInt("Mission8_Obj1_goal", 10); 
        PlayerPrefs.SetInt("Mission8_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission8_Obj1_OneRun", 1); 
        PlayerPrefs.SetInt("Mission8_Obj1_Resets", 0);
        // objective 2
        PlayerPrefs.SetInt("Mission8_Obj2", 4); 
        PlayerPrefs.SetInt("Mission8_Obj2_Var1", 2);
        PlayerPrefs.SetInt("Mission8_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission8_Obj2_Title", "kill 5 space caterpillars"); 
        PlayerPrefs.SetString("Mission8_Obj2_Tip", "space caterpillars are purple");
        PlayerPrefs.SetInt("Mission8_Obj2_goal", 5); 
        PlayerPrefs.SetInt("Mission8_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission8_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission8_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission8_Obj3", 4); 
        PlayerPrefs.SetInt("Mission8_Obj3_Var1", 3);
        PlayerPrefs.SetInt("Mission8_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission8_Obj3_Title", "kill 3 rockoctopuses"); 
        PlayerPrefs.SetString("Mission8_Obj3_Tip", "red octopus with a rocket launcher! seen one?");
        PlayerPrefs.SetInt("Mission8_Obj3_goal", 3); 
        PlayerPrefs.SetInt("Mission8_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission8_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission8_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission8_Obj4", 4); 
        PlayerPrefs.SetInt("Mission8_Obj4_Var1", 4);
        PlayerPrefs.SetInt("Mission8_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission8_Obj4_Title", "kill 1 rusty robot"); 
        PlayerPrefs.SetString("Mission8_Obj4_Tip", "rusty robot is orange");
        PlayerPrefs.SetInt("Mission8_Obj4_goal", 1); 
        PlayerPrefs.SetInt("Mission8_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission8_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission8_Obj4_Resets", 0); 
        // mission 9
        PlayerPrefs.SetInt("Mission9_N", 9); 
        PlayerPrefs.SetString("Mission9_Title", "no more lessons");
        PlayerPrefs.SetString("Mission9_Word", "galaxy");
        PlayerPrefs.SetInt("Mission9_Reward", 900);				
        // objective 1
        PlayerPrefs.SetInt("Mission9_Obj1", 2); 
        PlayerPrefs.SetInt("Mission9_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission9_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission9_Obj1_Title", "pick 1250 coins on one run"); 
        PlayerPrefs.SetInt("Mission9_Obj1_goal", 1250); 
        PlayerPrefs.SetInt("Mission9_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission9_Obj1_OneRun", 1); 
        PlayerPrefs.SetInt("Mission9_Obj1_Resets", 1);
        // objective 2
        PlayerPrefs.SetInt("Mission9_Obj2", 3); 
        PlayerPrefs.SetInt("Mission9_Obj2_Var1", 0);
        PlayerPrefs.SetInt("Mission9_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission9_Obj2_Title", "save 8 chicks on one run"); 
        PlayerPrefs.SetInt("Mission9_Obj2_goal", 8); 
        PlayerPrefs.SetInt("Mission9_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission9_Obj2_OneRun", 1); 
        PlayerPrefs.SetInt("Mission9_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission9_Obj3", 4); 
        PlayerPrefs.SetInt("Mission9_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission9_Obj3_Var2", 3); 		
        PlayerPrefs.SetString("Mission9_Obj3_Title", "kill 5 bad guys with fire or explosions"); 
        PlayerPrefs.SetString("Mission9_Obj3_Tip", "trick badguys into shooting each other!");
        PlayerPrefs.SetInt("Mission9_Obj3_goal", 5); 
        PlayerPrefs.SetInt("Mission9_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission9_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission9_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission9_Obj4", 5); 
        PlayerPrefs.SetInt("Mission9_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission9_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission9_Obj4_Title", "collect the word g.a.l.a.x.y."); 
        PlayerPrefs.SetString("Mission9_Obj4_Tip", "trick badguys into shooting each other!");
        PlayerPrefs.SetInt("Mission9_Obj4_goal", 6); 
        PlayerPrefs.SetInt("Mission9_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission9_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission9_Obj4_Resets", 0); 
            // mission 10
        PlayerPrefs.SetInt("Mission10_N", 10); 
        PlayerPrefs.SetString("Mission10_Title", "space stuntman");
        PlayerPrefs.SetString("Mission10_Word", "none");
        PlayerPrefs.SetInt("Mission10_Reward", 975);				
        // objective 1
        PlayerPrefs.SetInt("Mission10_Obj1", 4); 
        PlayerPrefs.SetInt("Mission10_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission10_Obj1_Var2", 1);  		
        PlayerPrefs.SetString("Mission10_Obj1_Title", "kill 10 bad guys with asteroids"); 
        PlayerPrefs.SetInt("Mission10_Obj1_goal", 10); 
        PlayerPrefs.SetInt("Mission10_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission10_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission10_Obj1_Resets", 0);
        // objective 2
        PlayerPrefs.SetInt("Mission10_Obj2", 888); 
        PlayerPrefs.SetInt("Mission10_Obj2_Var1", 2);
        PlayerPrefs.SetInt("Mission10_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission10_Obj2_Title", "touch an enemy ship 10 times on one run"); 
        PlayerPrefs.SetString("Mission10_Obj2_Tip", "the double jump upgrade might help!!");
        PlayerPrefs.SetInt("Mission10_Obj2_goal", 10); 
        PlayerPrefs.SetInt("Mission10_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission10_Obj2_OneRun", 1); 
        PlayerPrefs.SetInt("Mission10_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission10_Obj3", 1); 
        PlayerPrefs.SetInt("Mission10_Obj3_Var1", 9500);
        PlayerPrefs.SetInt("Mission10_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission10_Obj3_Title", "get 9500 points on one run"); 
        PlayerPrefs.SetInt("Mission10_Obj3_goal", 1); 
        PlayerPrefs.SetInt("Mission10_Obj3_GoalType", 1); 
        PlayerPrefs.SetInt("Mission10_Obj3_OneRun", 1); 
        PlayerPrefs.SetInt("Mission10_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission10_Obj4", 7); 
        PlayerPrefs.SetInt("Mission10_Obj4_Var1", 4);
        PlayerPrefs.SetInt("Mission10_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission10_Obj4_Title", "stay off the ground for 4 seconds"); 
        PlayerPrefs.SetString("Mission10_Obj4_Tip", "the double jump upgrade might help!!");
        PlayerPrefs.SetInt("Mission10_Obj4_goal", 1); 
        PlayerPrefs.SetInt("Mission10_Obj4_GoalType", 1); 
        PlayerPrefs.SetInt("Mission10_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission10_Obj4_Resets", 0);         
        // mission 11
        PlayerPrefs.SetInt("Mission11_N", 11); 
        PlayerPrefs.SetString("Mission11_Title", "grow a pair");
        PlayerPrefs.SetString("Mission11_Word", "none");
        PlayerPrefs.SetInt("Mission11_Reward", 1111);				
        // objective 1
        PlayerPrefs.SetInt("Mission11_Obj1", 4); 
        PlayerPrefs.SetInt("Mission11_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission11_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission11_Obj1_Title", "kill 15 bad guys on one run"); 
        PlayerPrefs.SetInt("Mission11_Obj1_goal", 15); 
        PlayerPrefs.SetInt("Mission11_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission11_Obj1_OneRun", 1); 
        PlayerPrefs.SetInt("Mission11_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission11_Obj2", 3); 
        PlayerPrefs.SetInt("Mission11_Obj2_Var1", 0);
        PlayerPrefs.SetInt("Mission11_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission11_Obj2_Title", "save 10 chicks on one run"); 
        PlayerPrefs.SetInt("Mission11_Obj2_goal", 10); 
        PlayerPrefs.SetInt("Mission11_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission11_Obj2_OneRun", 1); 
        PlayerPrefs.SetInt("Mission11_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission11_Obj3", 2); 
        PlayerPrefs.SetInt("Mission11_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission11_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission11_Obj3_Title", "collect 5000 coins"); 
        PlayerPrefs.SetInt("Mission11_Obj3_goal", 5000); 
        PlayerPrefs.SetInt("Mission11_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission11_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission11_Obj3_Resets", 1); 
        // objective 4
        PlayerPrefs.SetInt("Mission11_Obj4", 13); 
        // Kind 13 pairs Var1 with a difficulty name: 5 with "wargasm" here and 7 with "impossible"
        // in Mission15_Obj3, whose goal of 2 matches "twice".
        PlayerPrefs.SetInt("Mission11_Obj4_Var1", 5);
        PlayerPrefs.SetInt("Mission11_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission11_Obj4_Title", "reach wargasm difficulty level"); 
        PlayerPrefs.SetInt("Mission11_Obj4_goal", 1); 
        PlayerPrefs.SetInt("Mission11_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission11_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission11_Obj4_Resets", 0);          
        // mission 12
        PlayerPrefs.SetInt("Mission12_N", 12); 
        PlayerPrefs.SetString("Mission12_Title", "better call raul!");
        PlayerPrefs.SetString("Mission12_Word", "bananas");
        PlayerPrefs.SetInt("Mission12_Reward", 1200);				
        // objective 1
        PlayerPrefs.SetInt("Mission12_Obj1", 1); 
        // Mission 12's two score objectives use Var2 to match the player count in the title: 1
        // here for one player and 2 in Obj2 for two players. Kind 1 score objectives in missions 1
        // to 15 whose titles name no mode keep Var2 at 0.
        PlayerPrefs.SetInt("Mission12_Obj1_Var1", 10025); 
        PlayerPrefs.SetInt("Mission12_Obj1_Var2", 1);  		
        PlayerPrefs.SetString("Mission12_Obj1_Title", "get 10025 points on 1 player mode"); 
        PlayerPrefs.SetInt("Mission12_Obj1_goal", 1); 
        PlayerPrefs.SetInt("Mission12_Obj1_GoalType", 1); 
        PlayerPrefs.SetInt("Mission12_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission12_Obj1_Resets", 0); 
        // The Tip comes after the other keys here. PlayerPrefs stores each key on its own, so the
        // order of writes within an objective has no effect.
        PlayerPrefs.SetString("Mission12_Obj1_Tip", "sharkshooter is purple and has a gun");
        // objective 2
        PlayerPrefs.SetInt("Mission12_Obj2", 1); 
        PlayerPrefs.SetInt("Mission12_Obj2_Var1", 8025);
        PlayerPrefs.SetInt("Mission12_Obj2_Var2", 2); 		
        PlayerPrefs.SetString("Mission12_Obj2_Title", "get 8025 points on 2 player mode"); 
        PlayerPrefs.SetInt("Mission12_Obj2_goal", 1); 
        PlayerPrefs.SetInt("Mission12_Obj2_GoalType", 1); 
        PlayerPrefs.SetInt("Mission12_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission12_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission12_Obj3", 4); 
        PlayerPrefs.SetInt("Mission12_Obj3_Var1", 5);
        PlayerPrefs.SetInt("Mission12_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission12_Obj3_Title", "kill 5 sharkshooters "); 
        PlayerPrefs.SetInt("Mission12_Obj3_goal", 5); 
        PlayerPrefs.SetInt("Mission12_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission12_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission12_Obj3_Resets", 0); 
        PlayerPrefs.SetString("Mission12_Obj3_Tip", "sharkshooter is purple and has a gun");
        // objective 4
        PlayerPrefs.SetInt("Mission12_Obj4", 5); 
        PlayerPrefs.SetInt("Mission12_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission12_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission12_Obj4_Title", "collect the word b.a.n.a.n.a.s."); 
        PlayerPrefs.SetString("Mission12_Obj4_Tip", "sharkshooter is purple and has a gun");
        PlayerPrefs.SetInt("Mission12_Obj4_goal", 7); 
        PlayerPrefs.SetInt("Mission12_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission12_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission12_Obj4_Resets", 0); 
        // mission 13
        PlayerPrefs.SetInt("Mission13_N", 13); 
        PlayerPrefs.SetString("Mission13_Title", "bonus mission 2");
        PlayerPrefs.SetString("Mission13_Word", "none");
        PlayerPrefs.SetInt("Mission13_Reward", 1000);				
        // objective 1
        PlayerPrefs.SetInt("Mission13_Obj1", 888); 
        PlayerPrefs.SetInt("Mission13_Obj1_Var1", 3); 
        PlayerPrefs.SetInt("Mission13_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission13_Obj1_Title", "die on a space ship ride"); 
        PlayerPrefs.SetInt("Mission13_Obj1_goal", 1); 
        PlayerPrefs.SetInt("Mission13_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission13_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission13_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission13_Obj2", 10); 
        PlayerPrefs.SetInt("Mission13_Obj2_Var1", 0);
        PlayerPrefs.SetInt("Mission13_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission13_Obj2_Title", "swap chicks 10 times on one run"); 
        PlayerPrefs.SetInt("Mission13_Obj2_goal", 10); 
        PlayerPrefs.SetInt("Mission13_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission13_Obj2_OneRun", 1); 
        PlayerPrefs.SetInt("Mission13_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission13_Obj3", 15); 
        // Kind 15 appears only here. Var1 10 matches the 10 seconds in the title and goal is 1,
        // the same layout the GoalType 1 time objectives use.
        PlayerPrefs.SetInt("Mission13_Obj3_Var1", 10);
        PlayerPrefs.SetInt("Mission13_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission13_Obj3_Title", "run around a bombship for 10seconds"); 
        PlayerPrefs.SetString("Mission13_Obj3_Tip", "bombship is round and shoots bombs");
        PlayerPrefs.SetInt("Mission13_Obj3_goal", 1); 
        PlayerPrefs.SetInt("Mission13_Obj3_GoalType", 1); 
        PlayerPrefs.SetInt("Mission13_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission13_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission13_Obj4", 888); 
        PlayerPrefs.SetInt("Mission13_Obj4_Var1", 4);
        PlayerPrefs.SetInt("Mission13_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission13_Obj4_Title", "jump 500 times"); 
        PlayerPrefs.SetString("Mission13_Obj4_Tip", "bombship is round and shoots bombs");
        PlayerPrefs.SetInt("Mission13_Obj4_goal", 500); 
        PlayerPrefs.SetInt("Mission13_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission13_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission13_Obj4_Resets", 0); 
        // mission 14
        PlayerPrefs.SetInt("Mission14_N", 14); 
        PlayerPrefs.SetString("Mission14_Title", "how hard can it be?");
        PlayerPrefs.SetString("Mission14_Word", "none");
        PlayerPrefs.SetInt("Mission14_Reward", 1200);				
        // objective 1
        PlayerPrefs.SetInt("Mission14_Obj1", 2); 
        PlayerPrefs.SetInt("Mission14_Obj1_Var1", 0); 
        PlayerPrefs.SetInt("Mission14_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission14_Obj1_Title", "collect 2250 coins on one run"); 
        PlayerPrefs.SetString("Mission14_Obj1_Tip", "dodge the rockets so they hit the enemy ships");
        // Unlike the other kind 2 objectives, which all use GoalType 0, this one has GoalType 1,
        // with the coin count in goal and Var1 at 0.
        PlayerPrefs.SetInt("Mission14_Obj1_goal", 2250); 
        PlayerPrefs.SetInt("Mission14_Obj1_GoalType", 1); 
        PlayerPrefs.SetInt("Mission14_Obj1_OneRun", 1); 
        PlayerPrefs.SetInt("Mission14_Obj1_Resets", 1); 
        // objective 2
        PlayerPrefs.SetInt("Mission14_Obj2", 4); 
        PlayerPrefs.SetInt("Mission14_Obj2_Var1", 8);
        PlayerPrefs.SetInt("Mission14_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission14_Obj2_Title", "explode 5 enemy ships"); 
        PlayerPrefs.SetString("Mission14_Obj2_Tip", "dodge the rockets so they hit the enemy ships");
        PlayerPrefs.SetInt("Mission14_Obj2_goal", 5); 
        PlayerPrefs.SetInt("Mission14_Obj2_GoalType", 0); 
        PlayerPrefs.SetInt("Mission14_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission14_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission14_Obj3", 8); 
        PlayerPrefs.SetInt("Mission14_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission14_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission14_Obj3_Title", "touch the basketball 150 times"); 
        PlayerPrefs.SetString("Mission14_Obj3_Tip", "dodge the rockets so they hit the enemy ships");
        PlayerPrefs.SetInt("Mission14_Obj3_goal", 150); 
        PlayerPrefs.SetInt("Mission14_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission14_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission14_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission14_Obj4", 3); 
        PlayerPrefs.SetInt("Mission14_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission14_Obj4_Var2", 3); 
        PlayerPrefs.SetString("Mission14_Obj4_Title", "save 5 redhead chicks on one run"); 
        PlayerPrefs.SetInt("Mission14_Obj4_goal", 5); 
        PlayerPrefs.SetInt("Mission14_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission14_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission14_Obj4_Resets", 0); 
        // mission 15
        PlayerPrefs.SetInt("Mission15_N", 15); 
        PlayerPrefs.SetString("Mission15_Title", "being the man");
        PlayerPrefs.SetString("Mission15_Word", "abducted");
        PlayerPrefs.SetInt("Mission15_Reward", 2000);				
        // objective 1
        PlayerPrefs.SetInt("Mission15_Obj1", 1); 
        PlayerPrefs.SetInt("Mission15_Obj1_Var1", 20000); 
        PlayerPrefs.SetInt("Mission15_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission15_Obj1_Title", "get 20000 points on one run"); 
        PlayerPrefs.SetInt("Mission15_Obj1_goal", 1); 
        PlayerPrefs.SetInt("Mission15_Obj1_GoalType", 1); 
        PlayerPrefs.SetInt("Mission15_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission15_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission15_Obj2", 7); 
        PlayerPrefs.SetInt("Mission15_Obj2_Var1", 5);
        PlayerPrefs.SetInt("Mission15_Obj2_Var2", 0); 		
        PlayerPrefs.SetString("Mission15_Obj2_Title", "stay off the ground for 5 seconds"); 
        PlayerPrefs.SetInt("Mission15_Obj2_goal", 1); 
        PlayerPrefs.SetInt("Mission15_Obj2_GoalType", 1); 
        PlayerPrefs.SetInt("Mission15_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission15_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission15_Obj3", 13); 
        PlayerPrefs.SetInt("Mission15_Obj3_Var1", 7);
        PlayerPrefs.SetInt("Mission15_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission15_Obj3_Title", "reach impossible difficulty level, twice"); 
        PlayerPrefs.SetInt("Mission15_Obj3_goal", 2); 
        PlayerPrefs.SetInt("Mission15_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission15_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission15_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission15_Obj4", 5); 
        PlayerPrefs.SetInt("Mission15_Obj4_Var1", 0);
        PlayerPrefs.SetInt("Mission15_Obj4_Var2", 0); 
        PlayerPrefs.SetString("Mission15_Obj4_Title", "collect the word a.b.d.u.c.t.e.d."); 
        PlayerPrefs.SetInt("Mission15_Obj4_goal", 8); 
        PlayerPrefs.SetInt("Mission15_Obj4_GoalType", 0); 
        PlayerPrefs.SetInt("Mission15_Obj4_OneRun", 1); 
        PlayerPrefs.SetInt("Mission15_Obj4_Resets", 0); 
        // mission 16
        PlayerPrefs.SetInt("Mission16_N", 16); 
        // Mission 16 is the last mission written; no Mission17_ key is defined by this method.
        PlayerPrefs.SetString("Mission16_Title", "congratulations !!");
        PlayerPrefs.SetString("Mission16_Word", "none");
        PlayerPrefs.SetInt("Mission16_Reward", 99999);				
        // objective 1
        PlayerPrefs.SetInt("Mission16_Obj1", 6); 
        PlayerPrefs.SetInt("Mission16_Obj1_Var1", 2000); 
        PlayerPrefs.SetInt("Mission16_Obj1_Var2", 0);  		
        PlayerPrefs.SetString("Mission16_Obj1_Title", "wait for more missions on next update!"); 
        PlayerPrefs.SetInt("Mission16_Obj1_goal", 1); 
        PlayerPrefs.SetInt("Mission16_Obj1_GoalType", 0); 
        PlayerPrefs.SetInt("Mission16_Obj1_OneRun", 0); 
        PlayerPrefs.SetInt("Mission16_Obj1_Resets", 0); 
        // objective 2
        PlayerPrefs.SetInt("Mission16_Obj2", 1); 
        PlayerPrefs.SetInt("Mission16_Obj2_Var1", 2);
        PlayerPrefs.SetInt("Mission16_Obj2_Var2", 3); 		
        PlayerPrefs.SetString("Mission16_Obj2_Title", "rock the leaderboards!"); 
        PlayerPrefs.SetInt("Mission16_Obj2_goal", 69); 
        PlayerPrefs.SetInt("Mission16_Obj2_GoalType", 1); 
        PlayerPrefs.SetInt("Mission16_Obj2_OneRun", 0); 
        PlayerPrefs.SetInt("Mission16_Obj2_Resets", 0); 
        // objective 3
        PlayerPrefs.SetInt("Mission16_Obj3", 5); 
        PlayerPrefs.SetInt("Mission16_Obj3_Var1", 0);
        PlayerPrefs.SetInt("Mission16_Obj3_Var2", 0); 		
        PlayerPrefs.SetString("Mission16_Obj3_Title", "tell you friends about spacechicks!"); 
        PlayerPrefs.SetInt("Mission16_Obj3_goal", 1000001); 
        PlayerPrefs.SetInt("Mission16_Obj3_GoalType", 0); 
        PlayerPrefs.SetInt("Mission16_Obj3_OneRun", 0); 
        PlayerPrefs.SetInt("Mission16_Obj3_Resets", 0); 
        // objective 4
        PlayerPrefs.SetInt("Mission16_Obj4", 3); 
        PlayerPrefs.SetInt("Mission16_Obj4_Var1", 23);
        PlayerPrefs.SetInt("Mission16_Obj4_Var2", 5); 
        PlayerPrefs.SetString("Mission16_Obj4_Title", "thank you very much!"); 
        PlayerPrefs.SetInt("Mission16_Obj4_goal", 369); 
        PlayerPrefs.SetInt("Mission16_Obj4_GoalType", 1); 
        PlayerPrefs.SetInt("Mission16_Obj4_OneRun", 0); 
        PlayerPrefs.SetInt("Mission16_Obj4_Resets", 0);         
    }

    /// <summary>
    /// Writes 12 achievements under "Ach1" to "Ach12". Each one stores a kind (3, 4 or 999), _Var1,
    /// _Var2, an _ID string and a display _name. Each key joins ach and a suffix, so ach + "_Var1"
    /// gives "Ach1_Var1". The counter i must be raised once per achievement, because
    /// its final value becomes "AchNumber", and Awake treats 0 as "no achievements defined".
    /// </summary>
    public virtual void DefineAchievements ()
    {
// Ends at 12 after the last i++, which is stored as "AchNumber" at the end.
int 		i=0;
// Holds the key prefix of the achievement being written. Each block sets it first, and every key
// in that block is built from it.
string 		ach;

            ach = "Ach1";
            // The achievement kind. Ach1 to Ach3 use 3 with goals 50, 100 and 250; Ach4 to Ach6
            // use 4 with goals 50, 150 and 300; Ach7 to Ach12 use 999 with goal 1.
            PlayerPrefs.SetInt(ach,3);	
            PlayerPrefs.SetInt(ach + "_Var1",0);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            // The _ID string is also the prefix of the goal key written below. Two achievements
            // sharing one ID would share a single goal key, and the later write would overwrite
            // the earlier one.
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.romeo");	
            PlayerPrefs.SetString(ach + "_name","romeo");	
            // The goal is not stored under "Ach1_goal". It is stored under the achievement's ID
            // string with "_goal" appended, read back from the _ID key written above. This line
            // must therefore come after the _ID write, and changing an ID also moves its goal key.
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",50);	
            i++;
            ach = "Ach2";
            PlayerPrefs.SetInt(ach,3);
            PlayerPrefs.SetInt(ach + "_Var1",0);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.gigolo");	
            PlayerPrefs.SetString(ach + "_name","gigolo");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",100);
            i++;
            ach = "Ach3";
            PlayerPrefs.SetInt(ach,3);	
            PlayerPrefs.SetInt(ach + "_Var1",0);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.spacestreetboy");	
            PlayerPrefs.SetString(ach + "_name","spacestreet boy");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",250);
            i++;
            ach = "Ach4";
            PlayerPrefs.SetInt(ach,4);	
            PlayerPrefs.SetInt(ach + "_Var1",0);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.boogieman");	
            PlayerPrefs.SetString(ach + "_name","boogie man");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",50);
            i++;
            ach = "Ach5";
            PlayerPrefs.SetInt(ach,4);	
            PlayerPrefs.SetInt(ach + "_Var1",0);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.halfsparta");	
            PlayerPrefs.SetString(ach + "_name","half sparta");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",150);
            i++;
            ach = "Ach6";
            PlayerPrefs.SetInt(ach,4);	
            PlayerPrefs.SetInt(ach + "_Var1",0);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.sparta");	
            PlayerPrefs.SetString(ach + "_name","sparta");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",300);
            i++;
            ach = "Ach7";
            // For the 999 kind, Var1 runs from 1 to 6 across Ach7 to Ach12, a distinct value for
            // each, while Var2 stays 0 in all twelve achievements.
            PlayerPrefs.SetInt(ach,999);	
            PlayerPrefs.SetInt(ach + "_Var1",1);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.ridiculous");	
            PlayerPrefs.SetString(ach + "_name","ridiculous!");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",1);
            i++;
            ach = "Ach8";
            PlayerPrefs.SetInt(ach,999);	
            PlayerPrefs.SetInt(ach + "_Var1",2);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.bromance");	
            PlayerPrefs.SetString(ach + "_name","bromance");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",1);
            i++;
            ach = "Ach9";
            PlayerPrefs.SetInt(ach,999);	
            PlayerPrefs.SetInt(ach + "_Var1",3);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.beatdorian");	
            PlayerPrefs.SetString(ach + "_name","beat dorian");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",1);
            i++;
            ach = "Ach10";
            PlayerPrefs.SetInt(ach,999);	
            PlayerPrefs.SetInt(ach + "_Var1",4);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.beatfelix");	
            PlayerPrefs.SetString(ach + "_name","beat felix");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",1);
            i++;
            ach = "Ach11";
            PlayerPrefs.SetInt(ach,999);	
            PlayerPrefs.SetInt(ach + "_Var1",5);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.beativo");	
            PlayerPrefs.SetString(ach + "_name","beat ivo");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",1);
            i++;
            ach = "Ach12";
            PlayerPrefs.SetInt(ach,999);	
            PlayerPrefs.SetInt(ach + "_Var1",6);	
            PlayerPrefs.SetInt(ach + "_Var2",0);	
            PlayerPrefs.SetString(ach + "_ID","com.galledex.spacechicks.beatlars");	
            PlayerPrefs.SetString(ach + "_name","beat lars");	
            PlayerPrefs.SetInt(PlayerPrefs.GetString(ach + "_ID") + "_goal",1);
            i++;

            // Stores 12. From then on, the zero check in Awake fails on every launch, so changes
            // to the blocks above reach only stores where "AchNumber" is still 0.
            PlayerPrefs.SetInt("AchNumber",i);	

        }
}
