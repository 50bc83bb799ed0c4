/*
 * Pairs an identifier with any response value so results can be told apart.
 */
namespace PelleRa
{
    public class WebResponseResult<T>
    {
        public string Identifier { get; set; }
        public T WebResponse { get; set; }

        public WebResponseResult(string identifier, T webResponse)
        {
            Identifier = identifier;
            WebResponse = webResponse;
        }
    }
}
