namespace BelnoFen
{
	/* columns of the Voice grid (dataGridViewConv) */
	public enum AudioFilesListViewColumns
	{
		Type		= 0,
		File		= 1,
		Duration	= 4,
		PlayTone	= 5,
		Repeat		= 6,
		Encoded		= 7,
		sTotal		= 8,
		Test		= 9,
	}
}
