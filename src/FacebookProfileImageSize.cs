/// <summary>
/// Profile image sizes as lowercase names, numbered implicitly from large at 0.
/// </summary>
public enum FacebookProfileImageSize {
		large,
		normal,
		small,
		square
}
