/// <summary>
/// Describes a selectable item by id, folder baseName and imageName, plus lock, price and points.
/// The virtual methods build resource paths: for baseName "A" and imageName "b" they return
/// "GridItems/A/b" and "A/b".
/// </summary>
public class BaseItem
{
    public string id;
    public string baseName;
    public string imageName;
    public bool isLocked;
    public int price;
    public int points;

    public BaseItem() { }

    public BaseItem(string id, string baseName, string imageName, bool isLocked, int price, int points=0)
    {
        this.id = id;
        this.baseName = baseName;
        this.imageName = imageName;
        this.isLocked = isLocked;
        this.price = price;
        this.points = points;
    }

    public virtual string getGridImagePath()
    {
        string path = "GridItems/" + this.baseName + "/" + this.imageName;
        return path;
    }

    public virtual string getInGameImageName()
    {
        return (this.baseName + "/" + this.imageName);
    }
}
