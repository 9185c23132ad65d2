/*
 * Builds an item database, a hero holding item IDs, a bare holder and a second equipment, then
 * follows one chain of checks in order. EquipItems is expected to equip the listed items with
 * levels inside their ranges and then remove itself. EquipRandomItem is expected to draw one
 * database item into whatever equipment it points at. UIEquipmentSlot labels are expected to show
 * item names, and two clicks followed by a drop move the hero's sword to the other equipment.
 * Later steps reuse the hero's equipment and the sword found earlier, so the steps cannot be split
 * apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// EquipItems, EquipRandomItem and UIEquipmentSlot on the inventory of NGUI's examples.
public class EquipmentTests
{
	/// <summary>
	/// The level range is min to max; Boots with 20 and 20 pins its level to exactly 20, which the
	/// boots assertion relies on.
	/// </summary>
	static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot, int min, int max)
	{
		return new InvBaseItem { id = id, name = name, slot = slot, minItemLevel = min, maxItemLevel = max };
	}

	static UIEquipmentSlot Slot(string name, InvEquipment equipment)
	{
		UIEquipmentSlot slot = Scene.Add<UIEquipmentSlot>(name);
		slot.equipment = equipment;
		slot.slot = InvBaseItem.Slot.Weapon;
		slot.label = Scene.Add<UILabel>("Label", slot.gameObject);
		return slot;
	}

	[Fact]
	public void ItemsAreEquippedAtRandomAndSwappedThroughSlots()
	{
		Host.Reset();
		InvDatabase db = Scene.Add<InvDatabase>("Database");
		db.items.AddRange(new[] { Item(1, "Sword", InvBaseItem.Slot.Weapon, 5, 10), Item(2, "Axe", InvBaseItem.Slot.Weapon, 1, 3), Item(3, "Boots", InvBaseItem.Slot.Boots, 20, 20) });
		EquipItems hero = Scene.Add<EquipItems>("Hero");
		// ID 99 matches no database item; the test expects only a warning in the log, and
		// Errorless at the end fails only on lines starting with Error or Exception.
		hero.itemIDs = new[] { 1, 3, 99 };
		EquipItems bare = Scene.Add<EquipItems>("Bare");
		InvEquipment other = Scene.Add<InvEquipment>("Other");
		other.Equip(new InvGameItem(2, db.items[1]));
		Host.Frame();

		InvEquipment equipment = GameObject.Find("Hero").GetComponent<InvEquipment>();
		InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.InRange(sword.itemLevel, 5, 10);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Equal(20, equipment.GetItem(InvBaseItem.Slot.Boots).itemLevel);
		Assert.Contains("Warning: Can't resolve the item ID of 99", Host.Logs);
		Assert.Null(GameObject.Find("Hero").GetComponent<EquipItems>());
		Assert.Null(GameObject.Find("Bare").GetComponent<EquipItems>());
		Assert.Null(GameObject.Find("Bare").GetComponent<InvEquipment>());

		EquipRandomItem random = Scene.Add<EquipRandomItem>("Random");
		// This first click comes while random has no equipment set, and only the final Errorless
		// call checks it logged no error.
		Scene.Click(random.gameObject);
		random.equipment = Scene.Add<InvEquipment>("Fresh");
		Scene.Click(random.gameObject);
		// Exactly one of the weapon and boots slots is expected to hold the drawn item.
		InvGameItem drawn = new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Boots }.Select(random.equipment.GetItem).Single(i => i != null);
		Assert.Contains(drawn.baseItem, db.items);
		Assert.InRange(drawn.itemLevel, drawn.baseItem.minItemLevel, drawn.baseItem.maxItemLevel);
		db.items.Clear();
		// Clicking with an empty database must also log no error.
		Scene.Click(random.gameObject);

		UIEquipmentSlot mine = Slot("Mine", equipment), none = Slot("None", null), theirs = Slot("Theirs", other);
		Host.Frame();
		// The slot with null equipment shows an empty label.
		Assert.Equal(new[] { "Sword", "", "Axe" }, new[] { mine, none, theirs }.Select(s => s.label.text));
		Scene.Click(mine.gameObject);
		Scene.Click(none.gameObject);
		// OnDrop carries mine's object to theirs after the two clicks; the asserts expect mine
		// empty and theirs holding the very same sword instance.
		theirs.SendMessage("OnDrop", mine.gameObject);
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(sword, other.GetItem(InvBaseItem.Slot.Weapon));
		Scene.Click(mine.gameObject);
		Host.Frame();
		// After the last click and a frame, the labels show the two items swapped.
		Assert.Equal(new[] { "Axe", "", "Sword" }, new[] { mine, none, theirs }.Select(s => s.label.text));
		Scene.Errorless();
	}
}
