/*
 * Per-partner settings: which login routes are allowed, set by PartnerSetup, and prices by
 * purchase kind.
 */
using System.Collections.Generic;

public class PartnerConfig
{
    public PartnerKind partner;
    public bool canLoginWithFb;
    public bool canLoginWithGoogle;
    public bool canLoginWithKakao;
    public Dictionary<PurchaseKind, ItemPrice> prices = new Dictionary<PurchaseKind, ItemPrice>();
}
