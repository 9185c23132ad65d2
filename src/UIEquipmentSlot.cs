using UnityEngine;

/// <summary>
/// Very simple script that should be attached to the icon's parent. This script will listen for "OnDrop" events sent by UI
/// sprites, and assign the equipment that was associated with the sprite in question, such as icons used in the inventory.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// With no equipment, the slot shows nothing and hands the dropped item back unchanged.
	/// </summary>
	public InvEquipment equipment;
	/// <summary>
	/// This is the slot the icon both shows and fills.
	/// </summary>
	public InvBaseItem.Slot slot;

	// Get the currently equipped item
	protected override InvGameItem observedItem { get { return equipment != null ? equipment.GetItem(slot) : null; } }

	// Retrieves the item that needs to be put down
	protected override InvGameItem Replace (InvGameItem item) { return equipment != null ? equipment.Replace(slot, item) : item; }
}
