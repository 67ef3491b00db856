using UnityEngine;


/// <summary>
/// In app data.
/// </summary>
public class InAppData : MonoBehaviour
{
    /// <summary>
    /// The inapp this data object belongs to.
    /// </summary>
    public InAppValues.InAppType Type;
    /// <summary>
    /// The GUI elements. We must do it this way instead of simple GameObject because buildong this object with UnityEditor crashes.
    /// </summary>
    public InAppGUISerialized InAppGUI;
	private static float OneResourcePositionX = 10f;

	void Start() {

        // Every copy except the one named "InApp1" is hidden. Start keeps running after
        // SetActive(false), so the labels below are still filled on the hidden copies.
        if(gameObject.name != "InApp1"){
            gameObject.SetActive(false);
        }

        Transform adsFreeFrame = this.transform.Find("NoAdsFrame");
        if(adsFreeFrame){ adsFreeFrame.gameObject.SetActive(false);}

        // GetComponentInChildren also checks the container itself. Each container needs a UILabel,
        // or the text assignments below throw.
        InAppGUI.Gems = InAppGUI.GemContainer.GetComponentInChildren<UILabel>();
        InAppGUI.Gold = InAppGUI.GoldContainer.GetComponentInChildren<UILabel>();

        var gems = InAppValues.getGems(Type);
		var gold = InAppValues.getGold(Type);

        InAppGUI.Gems.text = gems.ToString();
        InAppGUI.Gold.text = gold.ToString();


        // The title is cleared, and the cost label gets one fixed text for every pack instead of
        // the InAppValues cost.
        InAppGUI.Title.text = "";
        InAppGUI.Cost.text = "看广告免费获得";

        // If both amounts are 0, only this branch runs and the gem box stays visible. The gold
        // branch below reuses the gem container's y and z.
        if(gold==0){
            NGUITools.SetActive(InAppGUI.GoldContainer.gameObject,false);
            InAppGUI.Gold.text = string.Empty;
            //move a gem container to [OneResourcePositionX, pos_y, pos_z]
            InAppGUI.GemContainer.transform.localPosition = new Vector3(
                OneResourcePositionX,
                InAppGUI.GemContainer.transform.localPosition.y,
                InAppGUI.GemContainer.transform.localPosition.z);
        }else if(gems==0){
            NGUITools.SetActive(InAppGUI.GemContainer.gameObject,false);
            InAppGUI.Gems.text = string.Empty;
            //move a gold container to [OneResourcePositionX, gem pos_y, gem pos_z]
            InAppGUI.GoldContainer.transform.localPosition = new Vector3(
                OneResourcePositionX,
                InAppGUI.GemContainer.transform.localPosition.y,
                InAppGUI.GemContainer.transform.localPosition.z);
        }
	}
}
