/// <summary>
/// Two app request states: Pending is 0 and Deleted is 1.
/// </summary>
public enum FBAppRequestState 
{
	Pending,
	Deleted
}
