/// <summary>
/// Where the office is; a hackathon's Location names those it is held at, or "all".
/// </summary>
public enum Location {
	USA, Europe, Asia, Africa, LatinAmerica, SouthAmerica, Australia
}
