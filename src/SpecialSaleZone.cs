/// <summary>
/// Places that can trigger a special offer; WIN is the only one.
/// </summary>
public enum SpecialSaleZone
{
    WIN
}
