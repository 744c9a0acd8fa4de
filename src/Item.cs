/// <summary>
/// An inventory entry. InventoryController matches entries by Id, so Items that share an Id merge
/// their amounts. Contents carries extra text, such as an egg's MonsterStats JSON.
/// </summary>
[System.Serializable]
public class Item
{
    public string Id;
    public string Name;
    public string Description;
    public ItemCategory Category;
    public float Price;
    public int Amount;
    public bool IsKeyItem;
    public string Contents;

    public Item(string id, string name, string description, ItemCategory category, float price, int amount, bool isKeyItem)
    {
        Id = id;
        Name = name;
        Description = description;
        Category = category;
        Price = price;
        Amount = amount;
        IsKeyItem = isKeyItem;
    }
}
