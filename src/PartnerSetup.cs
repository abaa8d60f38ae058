/// <summary>
/// The partner the build is made for, and its configuration.
/// </summary>
public class PartnerSetup
{
    public PartnerConfig currentPartnerConfig = new PartnerConfig();

    public PartnerSetup(PartnerKind partner)
    {
        currentPartnerConfig.partner = partner;
        currentPartnerConfig.canLoginWithFb = partner == PartnerKind.Facebook;
        currentPartnerConfig.canLoginWithGoogle = partner == PartnerKind.GooglePlus;
        currentPartnerConfig.canLoginWithKakao = partner == PartnerKind.Kakao;
    }
}
