/*
 * Instantiates one item from StuffSingleton under this object for the customization scene. Awake
 * picks the collar, glasses, hat or shoes list according to stuffType and uses stuffNumber as the
 * index. Any other type creates nothing.
 */
using UnityEngine;

public class StuffCustomizationInitializer : MonoBehaviour
{
	public int stuffNumber;

	public PrefsKeys.StuffType stuffType;

	private void Awake()
	{
		if (stuffType == PrefsKeys.StuffType.Collar)
		{
			InitializeStuff(StuffSingleton.Instance.collars[stuffNumber]);
		}
		else if (stuffType == PrefsKeys.StuffType.Glasses)
		{
			InitializeStuff(StuffSingleton.Instance.glasses[stuffNumber]);
		}
		else if (stuffType == PrefsKeys.StuffType.Hat)
		{
			InitializeStuff(StuffSingleton.Instance.hats[stuffNumber]);
		}
		else if (stuffType == PrefsKeys.StuffType.Shoes)
		{
			InitializeStuff(StuffSingleton.Instance.shoes[stuffNumber]);
		}
	}

	/// <summary>
	/// The item's rotation is set as local Euler angles from the item data, and its position is
	/// zeroed relative to this object.
	/// </summary>
	public GameObject InitializeStuff(StuffData stuff)
	{
		GameObject item = Object.Instantiate(stuff.Prefab, Vector3.zero, Quaternion.identity) as GameObject;
		item.transform.parent = transform;
		item.transform.localRotation = Quaternion.Euler(stuff.Rotation);
		item.transform.localPosition = Vector3.zero;
		item.name = stuff.displayName;
		return item;
	}
}
