/*
 * Runs a shop-style appearance screen for the archer. Left and right calls step through the
 * options of the current category (cloak color, armor or bow), change the preview texture or mesh,
 * and switch the price, gem, buy and equipped labels using an in-memory ownership table. Up and
 * down calls change the category and reset its preview to the free first option.
 * setInGameArcherApperance applies the previewed option to the in-game archer, directly when it is
 * owned or free, or after taking its gem price from the stored "GemBank" value. Awake must build
 * the ownership and cost tables before any of these calls.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The screen's state is three bool flags and three choice indices. OnEnable and the selection
/// methods leave exactly one of colorSelect, armorSelect and bowSelect true, so each public call
/// acts on one category.
/// </summary>
public class ArcherModelControls : MonoBehaviour {

	public Texture blackTexture;
	public Texture blueTexture;
	public Texture greenTexture;
	public Texture orangeTexture;
	public Texture pinkTexture;
	public Texture purpleTexture;
	public Texture redTexture;
	public Texture tealTexture;
	public Texture whiteTexture;
	public Texture yellowTexture;
	/// <summary>
	/// Awake fills this with all ten textures. The preview picks textures in its own switch cases,
	/// not through this array.
	/// </summary>
	private Texture[] colors;
	/// <summary>
	/// The previewed cloak index runs from 0 to 9. Index 0 is the free green default, and indices
	/// 1-9 map to skinKeys[colorChoice - 1] and to the costOfCostumes keys.
	/// </summary>
	private int colorChoice;

	/// <summary>
	/// Preview cloak material whose _MainTex the left and right calls replace.
	/// </summary>
	public Material archerColor;
	private Material inGameArcherColor;

	/// <summary>
	/// Awake fills this with copper, iron, silver and gold, matching armorChoice 0-3 in the preview
	/// switch.
	/// </summary>
	private Mesh[] armor;
	/// <summary>
	/// The previewed armor index runs from 0 to 3. Index 0 is copper and free; 1-3 are bought
	/// through skinKeys[armorChoice + 8].
	/// </summary>
	private int armorChoice;
	public Mesh meshCopper;
	public Mesh meshGold;
	public Mesh meshSilver;
	public Mesh meshIron;

	/// <summary>
	/// The previewed bow index runs from 0 to 3. Index 0 is copper and free; 1-3 map to
	/// skinKeys[bowChoice + 11] and costOfBow.
	/// </summary>
	private int bowChoice;
	public Mesh bowCopper;
	public Mesh bowIron;
	public Mesh bowSilver;
	public Mesh bowGold;

	/// <summary>
	/// Component on the object tagged "Bow". It receives the bow index on load, on equip and on
	/// purchase.
	/// </summary>
	private ChangePlayerBow playerBow; 

	/// <summary>
	/// Category index: 0 is cloak, 1 is armor, 2 is bow. ChangeSelectionUp and ChangeSelectionDown
	/// cycle it.
	/// </summary>
	private int typeChoice;
	public Text typeText;
	/// <summary>
	/// The price text, gem icon and buy label are shown together for an unowned option. Otherwise
	/// only the equipped label is shown.
	/// </summary>
	public Text priceText;
	public Text equipedText;
	public Text buyText;
	public Image gem;

	/// <summary>
	/// Reread from "GemBank" at the start of each setInGameArcherApperance call. int.TryParse sets
	/// it to 0 when the stored text is not a number.
	/// </summary>
	private int playerGemAmount;
	/// <summary>
	/// Price for the current purchase attempt. TryGetValue sets it to 0 when the key is missing.
	/// </summary>
	private int thePrice;
	/// <summary>
	/// Used to refresh the gem display after a purchase and to show the not-enough-gems message.
	/// </summary>
	private UIControl uiController;
	private bool colorSelect;
	private bool armorSelect;
	private bool bowSelect;
	/// <summary>
	/// Maps each skinKeys entry to whether its stored value equals "true". It is rebuilt after each
	/// purchase so the preview labels match storage.
	/// </summary>
	private Dictionary<string, bool> costumesOwned;
	/// <summary>
	/// Shared result of the latest costumesOwned lookup. TryGetValue sets it to false for a key not
	/// in the table.
	/// </summary>
	private bool isOwned;
	/// <summary>
	/// Prices are keyed by choice index, so index 0 of each category has no entry.
	/// </summary>
	private Dictionary<int,int> costOfCostumes;
	private Dictionary<int,int> costOfArmor;
	private Dictionary<int,int> costOfBow;
	/// <summary>
	/// The bow preview mesh is swapped on bowSkin and shown only in the bow category. The armor
	/// mesh is swapped on archerArmor, which is hidden in that category.
	/// </summary>
	public MeshFilter bowSkin;
	public MeshRenderer bowRenderer;
	public SkinnedMeshRenderer archerArmor;
	
	/// <summary>
	/// Awake sets this from the "InGameArcherColor" tag, replacing any inspector value. It receives
	/// the color and armor indices.
	/// </summary>
	public PlayerApperance playerApperance;
	/// <summary>
	/// Every SecurePlayerPrefs read and write in this class passes this same value.
	/// </summary>
	private string password = "ENCRYPTION_PASSWORD_PLACEHOLDER";
	/// <summary>
	/// Ordered ownership keys. Indices 0-8 are cloak colors 1-9, 9-11 are armor 1-3, and 12-14 are
	/// bow 1-3, so the purchase paths need at least 15 entries. For example, armorChoice 2 reads
	/// skinKeys[10].
	/// </summary>
	public string[] skinKeys;

	/// <summary>
	/// Finds the in-game appearance, bow and UI controller by tag, fills the mesh and texture
	/// arrays, then builds the ownership and cost tables. Last, it applies the saved armor and bow.
	/// The tagged objects must exist when this runs, because LoadPlayerApperance at the end already
	/// calls into two of the found components.
	/// </summary>
	void Awake () {
		playerApperance = GameObject.FindGameObjectWithTag("InGameArcherColor").GetComponent<PlayerApperance>();
		playerBow = GameObject.FindGameObjectWithTag("Bow").GetComponent<ChangePlayerBow>();
		uiController = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIControl>();
		armor = new Mesh[4];
		armor[0] = meshCopper;
		armor[1] = meshIron;
		armor[2] = meshSilver;
		armor[3] = meshGold;
		
		colors = new Texture[10];
		colors[0] = blackTexture;
		colors[1] = blueTexture;
		colors[2] = greenTexture;
		colors[3] = orangeTexture;
		colors[4] = pinkTexture;
		colors[5] = purpleTexture;
		colors[6] = redTexture;
		colors[7] = tealTexture;
		colors[8] = yellowTexture;
		colors[9] =  whiteTexture;
		CreateLookupForCostumeStatus();
		CreateCostTable();
		LoadPlayerApperance();
	}

	/// <summary>
	/// Resets the preview each time the screen opens. It selects the cloak category, green texture
	/// and copper armor and bow meshes, hides the bow, sets every index to 0, and shows the
	/// equipped label because index 0 is free. Saved values and the in-game archer are not touched.
	/// </summary>
	void OnEnable(){
		bowRenderer.enabled = false;
		archerArmor.enabled = true;
		archerColor.SetTexture("_MainTex",greenTexture);
		archerArmor.sharedMesh = meshCopper;
		bowSkin.sharedMesh = bowCopper;
		priceText.enabled = false;
		gem.enabled = false;
		equipedText.enabled = true;
		buyText.enabled = false;
		colorSelect = true;
		armorSelect = false;
		bowSelect = false; 
		typeText.text = "Cloak Color";
		colorChoice = 0;
		armorChoice = 0;
		bowChoice = 0;
		typeChoice = 0;
		

	}


	/// <summary>
	/// Reads each skinKeys entry through SecurePlayerPrefs and marks it owned only when the result
	/// is exactly "true"; any other value counts as not owned. Dictionary.Add throws on a repeated
	/// key, so skinKeys entries must be unique.
	/// </summary>
	private void CreateLookupForCostumeStatus(){
		costumesOwned = new Dictionary<string, bool>();
		for(int i = 0;i < skinKeys.Length;i++){
			if((SecurePlayerPrefs.GetString(skinKeys[i],password)).Equals("true")){
				costumesOwned.Add(skinKeys[i],true);

			}
			else{
				costumesOwned.Add(skinKeys[i],false);
			}
		}
	}

	/// <summary>
	/// Colors 1-4 cost 250, 5-8 cost 500 and 9 costs 1000. Armor and bow 1, 2 and 3 cost 250, 500
	/// and 1000. Index 0 is never priced because every purchase path returns before a lookup for
	/// it.
	/// </summary>
	private void CreateCostTable(){
		costOfCostumes = new Dictionary<int,int>();
		costOfArmor = new Dictionary<int, int>();
		costOfBow = new Dictionary<int, int>();
		costOfCostumes.Add(1,250);
		costOfCostumes.Add(2,250);
		costOfCostumes.Add(3,250);
		costOfCostumes.Add(4,250);
		costOfCostumes.Add(5,500);
		costOfCostumes.Add(6,500);
		costOfCostumes.Add(7,500);
		costOfCostumes.Add(8,500);
		costOfCostumes.Add(9,1000);
		costOfBow.Add(1,250);
		costOfBow.Add(2,500);
		costOfBow.Add(3,1000);
		
		costOfArmor.Add(1,250);
		costOfArmor.Add(2,500);
		costOfArmor.Add(3,1000);
	}

	/// <summary>
	/// Stores armorChoice as text under "armor", which LoadPlayerApperance parses on the next
	/// Awake, then calls PlayerPrefs.Save to flush.
	/// </summary>
	private void SavePlayerArmor(){
		SecurePlayerPrefs.SetString("armor",armorChoice.ToString(),password);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Same pattern as SavePlayerArmor, storing bowChoice under "bow".
	/// </summary>
	private void SavePlayerBow(){
		SecurePlayerPrefs.SetString("bow",bowChoice.ToString(),password);
		PlayerPrefs.Save();

	}
	/// <summary>
	/// Requests "armor" and "bow" with "0" as the fallback argument. int.TryParse yields 0 for
	/// unparsable text, so a bad stored value falls back to copper. The cloak color is not restored
	/// here.
	/// </summary>
	public void LoadPlayerApperance(){
		int playerArmor;
		int.TryParse(SecurePlayerPrefs.GetString("armor","0",password), out playerArmor);
		int playerBowSkin;
		int.TryParse(SecurePlayerPrefs.GetString("bow","0",password), out playerBowSkin);
		playerApperance.setPlayerArmor(playerArmor);
		playerBow.ChangeBowSkin(playerBowSkin);
	}

	/// <summary>
	/// Shows or hides the preview bow renderer on request from outside this class.
	/// </summary>
	public void EnableDisableBow(bool choice){
		bowRenderer.enabled = choice;
	}
	
	/// <summary>
	/// Applies the previewed option of the active category to the in-game archer. Index 0 is
	/// applied and the method returns. An owned option is applied directly. An unowned option is
	/// bought when its price is at most the gem balance; otherwise the UI shows the not-enough-gems
	/// message. Armor and bow choices are also saved, but no color key is written here.
	/// </summary>
	public void setInGameArcherApperance(){

		// The balance is reread on every call, so each purchase is checked against the stored
		// value.
		int.TryParse(SecurePlayerPrefs.GetString("GemBank",password), out playerGemAmount);
		if(colorSelect){
			if(colorChoice == 0){
				playerApperance.setPlayerColor(colorChoice);
				return;
			}
			else{
				// Color 1 maps to skinKeys[0] and color 9 to skinKeys[8].
				costumesOwned.TryGetValue(skinKeys[colorChoice - 1],out isOwned);
				if(isOwned){
					playerApperance.setPlayerColor(colorChoice);
				}
				else if(!isOwned){
					// Example: colorChoice 5 costs 500. With 600 gems, the balance becomes 100,
					// "GemBank" is rewritten to "100" and the color key is set to "true".
					costOfCostumes.TryGetValue(colorChoice,out thePrice);
					if(thePrice <= playerGemAmount){
						playerGemAmount = playerGemAmount - thePrice;
						SecurePlayerPrefs.SetString(skinKeys[colorChoice - 1],"true",password);
						SecurePlayerPrefs.SetString("GemBank",playerGemAmount.ToString(),password);
						PlayerPrefs.Save();
						playerApperance.setPlayerColor(colorChoice);
						// Rebuilding the lookup after the write keeps costumesOwned in step with
						// storage, so this color shows as equipped when the player steps back to
						// it.
						CreateLookupForCostumeStatus();
						uiController.RefreshGemCount();
						priceText.enabled = false;
						gem.enabled = false;
						equipedText.enabled = true;
						buyText.enabled = false;
						
					}
					else{
						uiController.ActivateNoGemText();
					}
				}
				
			}
		}
		// Armor 1-3 use skinKeys 9-11. For example, armorChoice 3 reads skinKeys[11] and costs
		// 1000.
		if(armorSelect){
			if(armorChoice == 0){
				playerApperance.setPlayerArmor(armorChoice);
				SavePlayerArmor();
				return;
			}
			else{
				costumesOwned.TryGetValue(skinKeys[armorChoice + 8],out isOwned);
				if(isOwned){
					playerApperance.setPlayerArmor(armorChoice);
					SavePlayerArmor();
				}
				else if(!isOwned){
					costOfArmor.TryGetValue(armorChoice,out thePrice);
					if(thePrice <= playerGemAmount){
						playerGemAmount = playerGemAmount - thePrice;
						// These two writes are flushed by the PlayerPrefs.Save inside
						// SavePlayerArmor a few calls later.
						SecurePlayerPrefs.SetString(skinKeys[armorChoice + 8],"true",password);
						SecurePlayerPrefs.SetString("GemBank",playerGemAmount.ToString(),password);
						playerApperance.setPlayerArmor(armorChoice);
						SavePlayerArmor();
						CreateLookupForCostumeStatus();
						uiController.RefreshGemCount();
						priceText.enabled = false;
						gem.enabled = false;
						equipedText.enabled = true;
						buyText.enabled = false;
						
					}
					else{
						uiController.ActivateNoGemText();
					}
				}
			}
		}
		// Bow 1-3 use skinKeys 12-14. For example, bowChoice 1 reads skinKeys[12] and costs 250.
		if(bowSelect){
			if(bowChoice == 0){
				playerBow.ChangeBowSkin(bowChoice);
				SavePlayerBow();
				return;
			}
			else{
				costumesOwned.TryGetValue(skinKeys[bowChoice + 11],out isOwned);
				if(isOwned){
					playerBow.ChangeBowSkin(bowChoice);
					SavePlayerBow();
				}
				else if(!isOwned){
					costOfBow.TryGetValue(bowChoice,out thePrice);
					if(thePrice <= playerGemAmount){
						playerGemAmount = playerGemAmount - thePrice;
						// These two writes are flushed by the PlayerPrefs.Save inside
						// SavePlayerBow.
						SecurePlayerPrefs.SetString(skinKeys[bowChoice + 11],"true",password);
						SecurePlayerPrefs.SetString("GemBank",playerGemAmount.ToString(),password);
						playerBow.ChangeBowSkin(bowChoice);
						SavePlayerBow();
						CreateLookupForCostumeStatus();
						uiController.RefreshGemCount();
						priceText.enabled = false;
						gem.enabled = false;
						equipedText.enabled = true;
						buyText.enabled = false;
						
					}
					else{
						uiController.ActivateNoGemText();
					}
				}
			}
		} 
			
			
	}

	/// <summary>
	/// Steps the active category forward, wrapping colors from 9 to 0 and armor and bow from 3 to
	/// 0, and previews the result. Each non-zero case reads ownership by a literal key such as
	/// "blue" or "armorIron", not through skinKeys. Those strings must equal the matching skinKeys
	/// entries, or the labels here will disagree with what the purchase path records.
	/// </summary>
	public void ChangeColorRight(){
		if(colorSelect){
			colorChoice = colorChoice + 1;
			if(colorChoice == 10){
				colorChoice = 0;
			}
			// Color indices map to textures as 0 green, 1 blue, 2 yellow, 3 orange, 4 purple, 5
			// pink, 6 red, 7 teal, 8 white and 9 black. The price texts repeat the cost table: 250
			// for 1-4, 500 for 5-8 and 1000 for 9.
			switch(colorChoice){
			case 0:
				// archerColor is a material asset, so setting its texture changes every renderer
				// that uses that material.
				archerColor.SetTexture("_MainTex",greenTexture);
				priceText.enabled = false;
				gem.enabled = false;
				equipedText.enabled = true;
				buyText.enabled = false;
				break;
			case 1:
				archerColor.SetTexture("_MainTex",blueTexture);
				costumesOwned.TryGetValue("blue",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				
				break;
			case 2:
				archerColor.SetTexture("_MainTex", yellowTexture);
				costumesOwned.TryGetValue("yellow",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 3:
				archerColor.SetTexture("_MainTex", orangeTexture);
				costumesOwned.TryGetValue("orange",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 4:
				archerColor.SetTexture("_MainTex", purpleTexture);
				costumesOwned.TryGetValue("purple",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 5:
				archerColor.SetTexture("_MainTex", pinkTexture);
				costumesOwned.TryGetValue("pink",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 6:
				archerColor.SetTexture("_MainTex", redTexture);
				costumesOwned.TryGetValue("red",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 7:
				archerColor.SetTexture("_MainTex", tealTexture);
				costumesOwned.TryGetValue("teal",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 8:
				archerColor.SetTexture("_MainTex", whiteTexture);
				costumesOwned.TryGetValue("white",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 9:
				archerColor.SetTexture("_MainTex", blackTexture);
				costumesOwned.TryGetValue("black",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "1000";
				}
				break;
			}
		}
		if(armorSelect){
			armorChoice = armorChoice + 1;
			if(armorChoice == 4){
				armorChoice = 0;
			}
			// The preview mesh changes whether or not the armor is owned; only the labels depend
			// on ownership.
			switch(armorChoice){
				case 0:
				priceText.enabled = false;
				gem.enabled = false;
				equipedText.enabled = true;
				buyText.enabled = false;
				archerArmor.sharedMesh = meshCopper;
				break;
				case 1:
					costumesOwned.TryGetValue("armorIron",out isOwned);
					archerArmor.sharedMesh = meshIron;
					if(isOwned){
						priceText.enabled = false;
						gem.enabled = false;
						equipedText.enabled = true;
						buyText.enabled = false;
					}
					else{
						priceText.enabled = true;
						buyText.enabled = true;
						gem.enabled = true;
						equipedText.enabled = false;
						priceText.text = "250";
					}
				break;
				case 2: 
					costumesOwned.TryGetValue("armorSilver",out isOwned);
					archerArmor.sharedMesh = meshSilver;
					if(isOwned){
						priceText.enabled = false;
						gem.enabled = false;
						equipedText.enabled = true;
						buyText.enabled = false;
					}
					else{
						priceText.enabled = true;
						buyText.enabled = true;
						gem.enabled = true;
						equipedText.enabled = false;
						priceText.text = "500";
					}
				break;
				case 3: 
					costumesOwned.TryGetValue("armorGold",out isOwned);
					archerArmor.sharedMesh = meshGold;
					if(isOwned){
						priceText.enabled = false;
						gem.enabled = false;
						equipedText.enabled = true;
						buyText.enabled = false;
					}
					else{
						priceText.enabled = true;
						buyText.enabled = true;
						gem.enabled = true;
						equipedText.enabled = false;
						priceText.text = "1000";
					}
				break;
			}
		}
		if(bowSelect){
			bowChoice = bowChoice + 1;
			if(bowChoice == 4){
				bowChoice = 0;
			} 
			// The bow mesh is swapped the same way as armor, with prices 250, 500 and 1000 for
			// indices 1-3.
			switch(bowChoice){
			case 0:
				priceText.enabled = false;
				gem.enabled = false;
				equipedText.enabled = true;
				buyText.enabled = false;
				bowSkin.sharedMesh = bowCopper;
				break;
			case 1:
				costumesOwned.TryGetValue("bowIron",out isOwned);
				bowSkin.sharedMesh = bowIron;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 2:
				costumesOwned.TryGetValue("bowSilver",out isOwned);
				bowSkin.sharedMesh = bowSilver;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 3:
				costumesOwned.TryGetValue("bowGold",out isOwned);
				bowSkin.sharedMesh = bowGold;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "1000";
				}
				break;
			}
				
		}
	}

	/// <summary>
	/// Mirror of ChangeColorRight that steps backward, wrapping colors from 0 to 9 and armor and
	/// bow from 0 to 3. Each index uses the same texture, mesh, key and price as in
	/// ChangeColorRight, so changes to one switch must be copied to the other.
	/// </summary>
	public void ChangeColorLeft(){
		if(colorSelect){
			colorChoice = colorChoice - 1;
			if(colorChoice == -1){
				colorChoice = 9;
			}
			switch(colorChoice){
			case 0:
				archerColor.SetTexture("_MainTex",greenTexture);
				costumesOwned.TryGetValue("green",out isOwned);
				priceText.enabled = false;
				gem.enabled = false;
				equipedText.enabled = true;
				buyText.enabled = false;
				break;
			case 1:
				archerColor.SetTexture("_MainTex",blueTexture);
				costumesOwned.TryGetValue("blue",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				
				break;
			case 2:
				archerColor.SetTexture("_MainTex", yellowTexture);
				costumesOwned.TryGetValue("yellow",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 3:
				archerColor.SetTexture("_MainTex", orangeTexture);
				costumesOwned.TryGetValue("orange",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 4:
				archerColor.SetTexture("_MainTex", purpleTexture);
				costumesOwned.TryGetValue("purple",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 5:
				archerColor.SetTexture("_MainTex", pinkTexture);
				costumesOwned.TryGetValue("pink",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 6:
				archerColor.SetTexture("_MainTex", redTexture);
				costumesOwned.TryGetValue("red",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 7:
				archerColor.SetTexture("_MainTex", tealTexture);
				costumesOwned.TryGetValue("teal",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 8:
				archerColor.SetTexture("_MainTex", whiteTexture);
				costumesOwned.TryGetValue("white",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 9:
				archerColor.SetTexture("_MainTex", blackTexture);
				costumesOwned.TryGetValue("black",out isOwned);
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "1000";
				}
				break;
			}
		}
		if(armorSelect){
			armorChoice = armorChoice - 1;
			if(armorChoice == -1){
				armorChoice = 3;
			}
			switch(armorChoice){
			case 0:
				priceText.enabled = false;
				gem.enabled = false;
				equipedText.enabled = true;
				archerArmor.sharedMesh = meshCopper;
				buyText.enabled = false;
				break;
			case 1:
				costumesOwned.TryGetValue("armorIron",out isOwned);
				archerArmor.sharedMesh = meshIron;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 2:
				costumesOwned.TryGetValue("armorSilver",out isOwned);
				archerArmor.sharedMesh = meshSilver;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 3:
				costumesOwned.TryGetValue("armorGold",out isOwned);
				archerArmor.sharedMesh = meshGold;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "1000";
				}
				break;
			}
		}
		if(bowSelect){
			bowChoice = bowChoice - 1;
			if(bowChoice == -1){
				bowChoice = 3;
			} 
			switch(bowChoice){
			case 0:
				priceText.enabled = false;
				gem.enabled = false;
				equipedText.enabled = true;
				buyText.enabled = false;
				bowSkin.sharedMesh = bowCopper;
				break;
			case 1:
				costumesOwned.TryGetValue("bowIron",out isOwned);
				bowSkin.sharedMesh = bowIron;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "250";
				}
				break;
			case 2:
				costumesOwned.TryGetValue("bowSilver",out isOwned);
				bowSkin.sharedMesh = bowSilver;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "500";
				}
				break;
			case 3:
				costumesOwned.TryGetValue("bowGold",out isOwned);
				bowSkin.sharedMesh = bowGold;
				if(isOwned){
					priceText.enabled = false;
					gem.enabled = false;
					equipedText.enabled = true;
					buyText.enabled = false;
				}
				else{
					priceText.enabled = true;
					buyText.enabled = true;
					gem.enabled = true;
					equipedText.enabled = false;
					priceText.text = "1000";
				}
				break;
			}
		}
	}

	/// <summary>
	/// Cycles the category forward (0 cloak, 1 armor, 2 bow, wrapping from 2 to 0). It resets the
	/// new category's index and preview to its free option and sets exactly one select flag. The
	/// previews of the other categories stay as they were until those categories are selected
	/// again.
	/// </summary>
	public void ChangeSelectionUp(){
		typeChoice = typeChoice + 1;
		if(typeChoice == 3){
			typeChoice = 0;
		}
		switch(typeChoice){
		case 0:
			typeText.text = "Cloak Color";
			archerColor.SetTexture("_MainTex",greenTexture);
			colorChoice = 0;
			priceText.enabled = false;
			gem.enabled = false;
			equipedText.enabled = true;
			buyText.enabled = false;
			colorSelect = true;
			armorSelect = false;
			bowSelect = false;
			break;
		case 1:
			typeText.text = "Armor Type";
			archerArmor.sharedMesh = meshCopper;
			armorChoice = 0;
			priceText.enabled = false;
			gem.enabled = false;
			equipedText.enabled = true;
			buyText.enabled = false;
			colorSelect = false;
			armorSelect = true;
			bowSelect = false;
			break;
		case 2:
			typeText.text = "Bow Type";
			bowSkin.sharedMesh = bowCopper;
			bowChoice = 0;
			priceText.enabled = false;
			gem.enabled = false;
			equipedText.enabled = true;
			buyText.enabled = false;
			colorSelect = false;
			armorSelect = false;
			bowSelect = true;
			break;
		}
		// The bow category shows the bow renderer and hides the armor mesh; the other two
		// categories show the armor and hide the bow.
		if(bowSelect){
			bowRenderer.enabled = true;
			archerArmor.enabled = false;
		}
		else
		{
			bowRenderer.enabled = false;
			archerArmor.enabled = true;
		}

	}

	/// <summary>
	/// Same as ChangeSelectionUp but steps backward, wrapping from 0 to 2. Each method has its own
	/// switch, so both must change together when a category is added.
	/// </summary>
	public void ChangeSelectionDown(){
		typeChoice = typeChoice -1;
		if(typeChoice == -1){
			typeChoice = 2;
		}
		switch(typeChoice){
		case 0:
			typeText.text = "Cloak Color";
			archerColor.SetTexture("_MainTex",greenTexture);
			colorChoice = 0;
			priceText.enabled = false;
			gem.enabled = false;
			equipedText.enabled = true;
			buyText.enabled = false;
			colorSelect = true;
			armorSelect = false;
			bowSelect = false;
			break;
		case 1:
			typeText.text = "Armor Type";
			archerArmor.sharedMesh = meshCopper;
			armorChoice = 0;
			priceText.enabled = false;
			gem.enabled = false;
			equipedText.enabled = true;
			buyText.enabled = false;
			colorSelect = false;
			armorSelect = true;
			bowSelect = false;
			break;
		case 2:
			typeText.text = "Bow Type";
			bowSkin.sharedMesh = bowCopper;
			bowChoice = 0;
			priceText.enabled = false;
			gem.enabled = false;
			equipedText.enabled = true;
			buyText.enabled = false;
			colorSelect = false;
			armorSelect = false;
			bowSelect = true;
			break;
		}
		if(bowSelect){
			bowRenderer.enabled = true;
			archerArmor.enabled = false;
		}
		else
		{
			bowRenderer.enabled = false;
			archerArmor.enabled = true;
		}
	}
}
