/// <summary>
/// Kinds of app request action, numbered implicitly from 0, ending with Undefined.
/// </summary>
public enum FBAppRequestActionType
{
	Send,
	AskFor,
	Turn,
	Undefined
}
