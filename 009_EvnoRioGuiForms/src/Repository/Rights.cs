/*
 * Named integer constants for access rights, numbered zero through four in declaration order.
 */
namespace EvnoRio.Gui.Forms.Repository
{
    public static class Rights
    {
        public const int None = 0;
        public const int Write = 1;
        public const int Read = 2;
        public const int Edit = 3;
        public const int List = 4;
    }
}
