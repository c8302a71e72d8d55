//! APEX_IGNORE

public interface IAssetItemWithId {
  /// <summary>
  /// Both properties are read-write, so every implementer must provide a setter too.
  /// </summary>
  string id { get; set; }
  string nameId { get; set; }
}
