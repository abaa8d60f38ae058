/*
 * Level configuration that returns fixed values: any star count requires a score of 100, every
 * target text, the serialized form and both hashes are empty strings, and no mechanics are listed.
 */
using System.Collections.Generic;

public class LevelConfigTest : LevelConfigAbstract {
    public override int GetNeededScoreFor(int stars) {
        return 100;
    }

    public override string GetLostTargetText(LostCondition lostCondition) {
        return string.Empty;
    }

    public override string GetShortTargetText() {
        return string.Empty;
    }

    public override string GetFullTargetText() {
        return string.Empty;
    }

    public override string Serialize() {
        return string.Empty;
    }

    public override string GetStructureHash() {
        return string.Empty;
    }

    public override string GetFullHash() {
        return string.Empty;
    }

    public override IEnumerable<MechanicKind> ListMechanics() {
        // Callers get an empty sequence rather than null, so enumerating it is a no-op.
        yield break;
    }
}
