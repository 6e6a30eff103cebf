/// <summary>
/// Operation on an upgrade material gear record: write or delete.
/// </summary>
public enum EUpgradeMaterialGearRecordType {
    WRITE,
    DELETE,
}
