/// <summary>
/// Declares two members, EnterTimesVolcano and EnterTimesSea, implicitly numbered zero and one.
/// </summary>
public enum PlayerPrefsKeys
{
	EnterTimesVolcano, 
	EnterTimesSea, 
}
