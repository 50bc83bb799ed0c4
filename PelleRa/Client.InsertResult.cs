/*
 * Holds the result of an insert or update run: whether it succeeded and how many rows were
 * inserted and updated, all set through the constructor.
 */
namespace PelleRa
{
    public partial class Client
    {
        public class InsertResult
        {
            public int RowsInserted { get; set; }

            public int RowsUpdated { get; set; }

            public bool IsSuccess { get; set; }

            public InsertResult(bool isSuccess, int rowsInserted, int rowsUpdated)
            {
                IsSuccess = isSuccess;
                RowsInserted = rowsInserted;
                RowsUpdated = rowsUpdated;
            }
        }
    }
}
