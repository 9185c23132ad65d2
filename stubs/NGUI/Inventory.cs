// Stand-in for the inventory scripts of NGUI's examples, written from EquipItems, EquipRandomItem
// and UIEquipmentSlot: items, a database of them, a character's equipment and an item slot.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

[System.Serializable]
public class InvGameItem
{
	// Twelve qualities, worst first.
	public enum Quality { Broken, Worn, Plain, Sturdy, Fine, Polished, Superior, Crafted, Enchanted, Rare, Epic, Legendary }

	public int id;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;
	public InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items;

	// Every database in the scene.
	public static InvDatabase[] list { get { return FindObjectsOfType(typeof(InvDatabase)) as InvDatabase[]; } }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item in its own slot; false when it has none.
	public bool Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None) return false;
		Replace(item.baseItem.slot, item);
		return true;
	}

	// Equips the item in the slot and returns what the slot held; an item of another slot is handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return equipped.TryGetValue(slot, out item) ? item : null;
	}
}

/// <summary>
/// Shows the item it observes; a click or a drop swaps that item with the one the pointer carries.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	static InvGameItem carried;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { carried = Replace(carried); }
	void OnDrop(GameObject go) { carried = Replace(carried); }

	void Update()
	{
		if (label != null) label.text = observedItem != null ? observedItem.baseItem.name : "";
	}
}
