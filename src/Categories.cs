namespace VelvaVik
{
	/// <summary>
	/// The kinds of element read from DirectCat.xml; Empty ends the read.
	/// </summary>
	public enum Categories
	{
		Empty,
		Man,
		ModelType,
		Model,
		Parts,
		OENode
	}
}
