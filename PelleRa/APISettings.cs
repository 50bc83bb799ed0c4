/*
 * Holds one settable boolean flag, IsProduction, which starts out false until assigned.
 */
namespace PelleRa
{
    public class APISettings
    {
        public bool IsProduction { get; set; }
       

    }


}
