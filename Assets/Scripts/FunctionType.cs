/// <summary>
/// Names seven kinds of action, with None first at implicit value zero.
/// </summary>
public enum FunctionType
{
	None, 
	GoToPoint, 
	LoadLevel, 
	Function, 
	StartPoint, 
	ExitApplication, 
	Calibrate, 
}
