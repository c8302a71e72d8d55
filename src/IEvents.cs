//! APEX_IGNORE

using UnityEngine;

public interface IEvents {
  void RemoveListener<T>(Events.EventDelegate<T> del) where T : GameEvent;
  void AddListener<T>(Events.EventDelegate<T> del) where T : GameEvent;
  /// <summary>
  /// Raise takes a plain GameEvent, while listeners register per GameEvent subtype T.
  /// </summary>
  void Raise(GameEvent e);
}
