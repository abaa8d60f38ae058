/// <summary>
/// Login partners; PartnerSetup turns on the login flag matching the chosen one.
/// </summary>
public enum PartnerKind
{
    None,
    Facebook,
    GooglePlus,
    Kakao
}
