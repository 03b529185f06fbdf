/// <summary>
/// Points at another stored object.
/// </summary>
public class PFPointer
{
    public string ClassName;
    public string ObjectId;
}
