/*
 * Names three people, jessica, scotty and henry, as an enum in AppDevStory.
 */
namespace AppDevStory {
  public enum Person {
    jessica, scotty, henry
  }
}
