/// <summary>
/// Lists four character kinds, explicitly numbered zero through three.
/// </summary>
public enum CharacterType
{
	Girl = 0, 
	Skeleton = 1, 
	Alien = 2, 
	BikiniGirl = 3, 
}
