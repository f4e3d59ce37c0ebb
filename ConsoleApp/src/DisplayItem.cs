/// <summary>
/// Wraps an item id for list display; Name appends the id to a localized resource prefix.
/// </summary>
public class DisplayItem
{
  public ushort Id { get; set; }

  public string Name
  {
    get
    {
      string displayItemName = ConsoleApp.Properties.Resources.SubDisp_Copy_011_CmbCopy_Items1;
      return $"{displayItemName}{Id}";
    }
  }
}
