/*
 * Holds a server repository and a common data repository, both passed to the constructor and kept
 * in read-only fields that nothing else in this class reads.
 */
using GarreTix.Common;
using GarreTix.Common.ProvidedComponent.Logging;
using GarreTix.Common.Utils;
using GarreTix.Common.Utils.Statics;
using ElleRen.Core.Projecting;
using ElleRen.ProjectManagement.Data;
using EvnoRio.Repository;

namespace EvnoRio.Controllers
{
    public class RepositoryManager
    {
        private readonly ServerRepository _repository;
        private readonly CommonDataRepository _commonDataRepository;
        public RepositoryManager(ServerRepository repository, CommonDataRepository commonDataRepository)
        {
            _repository = repository;
            _commonDataRepository = commonDataRepository;
        }
    }
}
