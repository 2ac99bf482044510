/*
 * Exposes every data-access method of CN2405BDAL unchanged, adding nothing of its own.
 */
using Selneza.Asp.DL;

using Selneza.Asp.BL.Base;


namespace Selneza.Asp.BL.Etc
{
    public class CN2405BBL : CN2405BDAL
    {
        public CN2405BBL()
        {

        }

    }
}
