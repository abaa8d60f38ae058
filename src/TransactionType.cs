/// <summary>
/// Transaction kinds; ConvertRubiesToKeys is the only member.
/// </summary>
public enum TransactionType
{
    ConvertRubiesToKeys
}
