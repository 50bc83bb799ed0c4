namespace PelleRa.Models.Common
{
	/// <summary>
	/// Common response fields; every response type here inherits status and message.
	/// </summary>
	public class BaseResponse
	{
		/// <remarks/>
		public int status { get; set; }

		/// <remarks/>
		public string message { get; set; }
	}
}
