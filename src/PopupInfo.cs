namespace PlayerInfoEnums
{
	/// <summary>
	/// How an info popup closes and which picture it shows.
	/// </summary>
	public class PopupInfo
	{
		public enum infoPopupCloseType
		{
			Ok,
			YesNo,
			Timed
		}

		public enum infoPopupPictureType
		{
			None,
			Info,
			Gold,
			Gems
		}
	}
}
