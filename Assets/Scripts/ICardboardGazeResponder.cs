/*
 * Declares three callbacks an implementer supplies for gaze entering, leaving and triggering.
 */
using UnityEngine;

public interface ICardboardGazeResponder {
  void OnGazeEnter();
  void OnGazeExit();
  void OnGazeTrigger();
}
