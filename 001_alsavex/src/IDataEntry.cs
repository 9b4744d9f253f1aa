/// <summary>
/// Marks a data class whose public static Initialize() registers its reply handlers; DataEntity.Init finds and calls it.
/// </summary>
public interface IDataEntry
{
}
