/// <summary>
/// Three area sizes, from Small to Large; Small is the default value.
/// </summary>
public enum AreaSize
{
    Small, Medium, Large
}
