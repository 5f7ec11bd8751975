using UnityEngine;

[System.Serializable]
public class HealthControl : MonoBehaviour
{
[System.NonSerialized] public static int LIVES= 3; public Texture2D life_0_remain;
public Texture2D life_1_remain; public Texture2D life_2_remain;
public Texture2D life_3_remain; [System.NonSerialized] public static bool IS_LIFE_OVER;
[System.NonSerialized] public static bool IS_LIFE_UPDATED; [System.NonSerialized] public static bool IS_SHOW_MENU;
public GUIText testMe;
public Transform maxGuy; public Transform workerGuy;
public GameObject cube2; public GameObject cube3;
public GameObject cube4; public GameObject cube5;
public GameObject cube6; public GameObject cube7;
public GameObject cube8; public GameObject blocker_maze;
public GameObject blocker_1; public GameObject blocker_2;
public GameObject blocker_4;
public GameObject blocker_5;
public GameObject blocker_6;
public GameObject blocker_7;
public GameObject blocker_9;
public GameObject blocker_10;
public GUIText debugPrint;
  
void Start () {

//Disable ALl children for level 2 maze
cube2.renderer.enabled =  false; disableChild(cube2.transform);
cube3.renderer.enabled =  false; disableChild(cube3.transform);
cube4.renderer.enabled =  false; disableChild(cube4.transform);
cube5.renderer.enabled =  false; disableChild(cube5.transform);
cube6.renderer.enabled =  false; disableChild(cube6.transform);
cube7.renderer.enabled =  false; disableChild(cube7.transform);
cube8.renderer.enabled =  false; disableChild(cube8.transform);

if(Application.loadedLevelName=="level_two") //Maze block 
    disableChild(blocker_maze.transform); 
  
//Disable ALl children for level 3 rain garden building
if(Application.loadedLevelName=="level_three") {
    
    blocker_2.renderer.enabled = false; disableChild(blocker_2.transform);
    blocker_4.renderer.enabled = false; disableChild(blocker_4.transform);
    blocker_5.renderer.enabled = false; disableChild(blocker_5.transform);
    blocker_6.renderer.enabled = false; disableChild(blocker_6.transform);
    blocker_7.renderer.enabled = false; disableChildRenderer(blocker_7.transform);
    blocker_9.renderer.enabled = false; disableChild(blocker_9.transform);
    disableChild(blocker_10.transform);
}

// Static, so it is reset here or a previous level's open menu would carry over.
IS_SHOW_MENU = false;

// For small screens reduce the icons and text size
if(Screen.dpi < 300) {
// Screen.dpi is 0 when the platform cannot report it, so those screens also get the smaller icon.
// The inset becomes half plus 10, so 64 wide becomes 42.
Rect inset = guiTexture.pixelInset; inset.width = inset.width/2 + 10; inset.height = inset.height/2 + 10; guiTexture.pixelInset = inset;
Vector3 pos = transform.position; pos.y += 0.02f; pos.x += 0.02f; transform.position = pos;

}

// Any other or missing choice falls back to the worker. Either character spawns 15 units up at the
// origin.
if(PlayerPrefs.GetString("my_selected_character")== "character_selected_worker")
    Instantiate(workerGuy,new Vector3(0, 15,0),Quaternion.identity); //Sends a new version of prefab to the world
else if(PlayerPrefs.GetString("my_selected_character")== "character_selected_max")
Instantiate(maxGuy,new Vector3(0, 15,0),Quaternion.identity); //Sends a new version of prefab to the world
else
Instantiate(workerGuy,new Vector3(0, 15,0),Quaternion.identity); //Sends a new version of prefab to the world
// The statics persist across scene loads, so each level restarts at three lives with the matching
// icon.
LIVES= 3; IS_LIFE_UPDATED= false; guiTexture.texture= life_3_remain;
}
  
/// <summary>
/// Turns off the parent's collider and each direct child's collider and renderer. Grandchildren and
/// the parent's own renderer are left as they are.
/// </summary>
public void disableChild(Transform parent)
{
        // Loop through the children
        if (parent.collider != null) 
            parent.collider.enabled = false;
        foreach(Transform child in parent) {
            // Check if the current object has a mesh
            if (child.collider != null) {
                child.collider.enabled = false;
            }
            if (child.renderer != null) {
                child.renderer.enabled = false;
            }
        }
}
  
  
/// <summary>
/// Hides direct children but leaves their colliders on, so they still block movement.
/// </summary>
public void disableChildRenderer(Transform parent)
{
        // Loop through the children
        foreach(Transform child in parent) {
            // Check if the current object has a mesh
            if (child.renderer != null) {
                child.renderer.enabled = false;
            }
        }
}

void Update() {
//See if already counted ouse, if so show countdown
if(IS_LIFE_UPDATED == true) {
// A value of LIVES outside 1 to 3 leaves the current icon unchanged.
if(LIVES==3)
    guiTexture.texture= life_3_remain;
if(LIVES==2)
    guiTexture.texture= life_2_remain;
if(LIVES==1)
    guiTexture.texture= life_1_remain;
}
// Checked after the count, so the empty icon wins whenever life is over.
if(IS_LIFE_OVER==true)
    guiTexture.texture= life_0_remain;
}

void OnMouseUp() {
IS_SHOW_MENU= true;
}

void OnGUI() {
if (debugPrint != null) 
 {
 if (ThirdPersonController.isHitGround) //ue top level to see if the player is hitting a ground. If not then they jumped
  debugPrint.text = "isHitGround true";
  else debugPrint.text = "isHitGround false";
  }
}
}
