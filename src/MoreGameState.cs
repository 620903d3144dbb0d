/// <summary>
/// States of a site's ad slot. MoreGameGroup loads only while the slot is Free.
/// </summary>
public enum MoreGameState {
    Free,
    Displaying,
    Completed,
}
