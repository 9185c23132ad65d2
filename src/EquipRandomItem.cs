using UnityEngine;

/// <summary>
/// Simple example script showing how to equip a random item from the database onto the character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Clicks do nothing until equipment is assigned.
		if (equipment == null) return;

		// Retrieve the list of all items
		var items = InvDatabase.list[0].items;

		// Can't continue if there are no items
		if (items.Count == 0) return;

		// Number of different item qualities
		int qualityCount = 12;

		// Select a random item
		int itemIndex = Random.Range(0, items.Count);
		// itemIndex is 0 to Count-1, since the int Random.Range leaves out Count.
		InvBaseItem item = items[itemIndex];

		// Create a new in-game item
		InvGameItem gameItem = new InvGameItem(itemIndex, item);
		// Twelve qualities, so the index is 0 to 11.
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

		// Successfully using the item puts it into the 'Replacement' list
		equipment.Equip(gameItem);
	}
}
