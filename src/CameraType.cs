/// <summary>
/// Names the modes that a camera setting can choose from.
/// </summary>
public enum CameraType
{
	SmoothFollow,
	SmoothFollow2,
	Fixed,
	Velocity,
	Orbit
}
