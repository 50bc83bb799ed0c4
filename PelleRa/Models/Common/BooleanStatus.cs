/*
 * Names a two-valued flag as integers, True = 1 and False = 0.
 */
namespace PelleRa.Models.Common
{
	public enum BooleanStatus
	{
		True = 1,
		False = 0
	}
}
