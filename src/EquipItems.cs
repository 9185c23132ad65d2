/*
 * Equips one item for each ID in itemIDs onto the InvEquipment on this object, adding that
 * component if it is absent. Each item gets a random quality and level, and IDs with no database
 * entry are logged and skipped.
 */
using UnityEngine;

/// <summary>
/// Simple example script showing how to equip a number of items onto the character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty array skips straight to the Destroy call.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment inv = GetComponent<InvEquipment>();
			if (inv == null) inv = gameObject.AddComponent<InvEquipment>();

			int qualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem myGameItem = new InvGameItem(itemID, baseItem);
					// An integer Random.Range excludes its upper bound, so the cast quality runs
					// from 0 through 11.
					myGameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
					myGameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					inv.Equip(myGameItem);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Only this component is removed, so equipping runs once.
		Destroy(this);
	}
}
