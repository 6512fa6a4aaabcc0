namespace UnityImageLoader
{
	/// <summary>
	/// Resources paths of the images shown while a url loads and when it fails; a null path leaves
	/// the image as it is.
	/// </summary>
	public class DisplayOption
	{
		private DisplayOption(string loadingImagePath, string loadErrorImagePath)
		{
			this.loadingImagePath = loadingImagePath;
			this.loadErrorImagePath = loadErrorImagePath;
		}

		public readonly string loadingImagePath;

		public readonly string loadErrorImagePath;

		public class Builder
		{
			public DisplayOption Build()
			{
				return new DisplayOption(this.loadingImagePath, this.loadErrorImagePath);
			}

			public string loadingImagePath;

			public string loadErrorImagePath;
		}
	}
}
