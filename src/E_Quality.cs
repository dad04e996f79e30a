/// <summary>
/// Graphics quality levels, stored under "qlt" by their number.
/// </summary>
public enum E_Quality
{
  Low = 0,
  Good = 1,
  High = 2
}
