/// <summary>
/// Declares tree growth stages, level access states and a tree contract configured with two water
/// amounts.
/// </summary>
public enum TreeStates
{
	start = 0,
	leafs = 1,
	flowers = 2
}

public enum LevelAccessType
{
	close = 0,
	open = 1,
	done = 2
}

public interface iTree
{
	void Config(int waterForLeafs, int waterForFlowers);
}
