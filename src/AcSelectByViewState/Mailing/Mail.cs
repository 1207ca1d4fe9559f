/*
 * Declares an internal mail class whose constructor takes one string and stores nothing.
 */
namespace AcSelectByViewState.Mailing
{
    class Mail
    {
        public Mail(string _mailto)
        {
        }
    }
}
