/// <summary>
/// Declares four selection modes, with None first at implicit value zero.
/// </summary>
public enum SelectionType
{
	None, 
	Scale, 
	Loading, 
	AdvancedSelection, 
}
