using ElleRen.Core.Projecting;

namespace ElleRen.Core
{
    public partial class ApplicationProfile
    {
        private LocalCommonDataRepository defaultCommonDataRepository;

        /// <summary>
        /// The common data of this computer, read on first use.
        /// </summary>
        public CommonDataRepository DefaultCommonDataRepository
        {
            get
            {
                if (defaultCommonDataRepository == null)
                {
                    defaultCommonDataRepository = new LocalCommonDataRepository();
                    defaultCommonDataRepository.Refresh();
                }
                return defaultCommonDataRepository;
            }
        }

        /// <summary>
        /// The team server's common data once the program has connected to it; null before.
        /// </summary>
        public ClientCommonDataRepository ServerCommonDataRepository { get; set; }
    }
}
