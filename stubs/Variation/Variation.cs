// Stand-in for the sound-variation plug-in: a handle that picks a variation and a parameter for a
// sound. The game only reads Variation.soul, which nothing sets, so it stays null.
public class Variation
{
	public static Variation soul;

	public int index { get; private set; }
	public int param { get; private set; }

	public void SetIndex(int index)
	{
		this.index = index;
	}

	public void SetParam(int param)
	{
		this.param = param;
	}
}
