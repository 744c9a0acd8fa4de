using System.Collections.Generic;

[System.Serializable]
public class InventoryController
{
    public List<Item> Items = new List<Item>();

    /// <summary>
    /// An item with the same id that is held already takes the amount; otherwise the item is taken in.
    /// </summary>
    public void AddItem(int amount, Item item)
    {
        Item held = Items.Find(i => i.Id == item.Id);
        if (held != null)
        {
            held.Amount += amount;
        }
        else
        {
            item.Amount = amount;
            Items.Add(item);
        }
    }

    /// <summary>
    /// The item is dropped when none is left.
    /// </summary>
    public void RemoveItem(int amount, Item item)
    {
        Item held = Items.Find(i => i.Id == item.Id);
        held.Amount -= amount;
        if (held.Amount <= 0)
        {
            Items.Remove(held);
        }
    }
}
