namespace PelleRa.Models.Common
{
	/// <summary>
	/// Common response fields; every response type here inherits status and message.
	/// </summary>
	public partial class BaseResponse
	{
		/// <remarks/>
		public int status { get; set; }
	}
}
