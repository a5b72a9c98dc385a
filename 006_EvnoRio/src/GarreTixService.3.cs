/*
 * Orders incoming change requests by timestamp, applies them to the in-memory project of their
 * session, then saves and broadcasts the result. ProcessRequests first lets ClearRedundantRequest
 * collapse superseded requests. It then takes the batch with the lowest timestamp, waiting about
 * four seconds for a missing timestamp before skipping past it. Each request goes to
 * PerformChangeList or PerformSetProperty, which apply it through a ChangeApplier, retry pending
 * loaders and save the project at most every five seconds. CallbackChanges then locks the touched
 * objects and pushes the batch to every ObjectsChangedSubscriber on a background task. The queue,
 * awaitingRequest, removedRequests and the timing fields are shared state guarded by syncLock.
 */
using ElleRen.Core;
using ElleRen.Core.Client.Conversions;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Synchronization;
using EvnoRio.Conversions;
using EvnoRio.Model;
using EvnoRio.Repository;
using EvnoRio.Requests;
using EvnoRio.Service.ServiceGrpc.Subscribers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;


namespace EvnoRio;

public partial class GarreTixService : IGarreTixService
{
	/// <summary>
	/// Handles at most one timestamp batch per call and returns at once when the queue is empty.
	/// </summary>
	public void ProcessRequests()
	{
		ClearRedundantRequest();

		lock (syncLock)
		{
			long requestTimestamp;
			try
			{
				NormalizedRequest request = requests.OrderBy(x => x.Timestamp).FirstOrDefault();
				if (request == null)
					return;

				requestTimestamp = request.Timestamp;

				// Timestamps recorded as dropped or rejected will never arrive, so the awaited
				// value steps over them. For example, awaiting 5 with 5 and 6 in removedRequests
				// moves it to 7.
				while (removedRequests.Contains(awaitingRequest))
				{
					removedRequests.Remove(awaitingRequest);
					awaitingRequest++;
				}

				// A gap between the awaited timestamp and the oldest queued one is only considered
				// once 4000 ms have passed since the last processed batch. For example, awaiting 5
				// with 7 queued returns here until then.
				if (awaitingRequest != requestTimestamp && DateTime.Now.Subtract(lastProcessingTime).TotalMilliseconds < 4000)
					return;

				// Requests older than the awaited timestamp were already passed over. They are
				// discarded one at a time until the oldest left is at or after awaitingRequest, or
				// the queue is empty.
				while (awaitingRequest > requestTimestamp)
				{
					SystemLog("REMOVED RQ:" + request.Timestamp, true);
					requests.Remove(request);
					request = requests.OrderBy(x => x.Timestamp).FirstOrDefault();
					if (request == null)
						return;
					requestTimestamp = request.Timestamp;
				}

				SystemLog("AWAITING " + awaitingRequest + ", REQUEST " + requestTimestamp, true);

				// After the loop, awaitingRequest is never above requestTimestamp, so a mismatch
				// here is an open gap. The first miss starts the lastNotSuccessProcessingTime
				// clock. Only once that clock is more than 4000 ms old is the missing timestamp
				// skipped and the later batch processed.
				if (awaitingRequest != requestTimestamp && (awaitingRequest >= requestTimestamp || (lastNotSuccessProcessingTime == null
					|| DateTime.Now.Subtract(lastNotSuccessProcessingTime.Value).TotalMilliseconds <= 4000)))
				{
					if (lastNotSuccessProcessingTime == null)
						lastNotSuccessProcessingTime = DateTime.Now;
					return;
				}

				// Every request with this timestamp forms one batch, removed from the queue before
				// it is applied. If applying throws, the catch below logs it; the batch is not
				// called back, and awaitingRequest is not advanced.
				List<NormalizedRequest> batchRequests = requests.Where(x => x.Timestamp == requestTimestamp).ToList();
				requests.RemoveAll(x => batchRequests.Contains(x));

				List<DataRequest> performedRequests = new List<DataRequest>(batchRequests.Count);

				foreach (NormalizedRequest innerRequest in batchRequests)
				{
					// A rejected request is still reported, as an EmptyDataRequest chained to the
					// last called-back timestamp, so the batch keeps an entry for it.
					if (ProcessRequest(innerRequest, lastCallbackRequest))
						performedRequests.Add(innerRequest.OriginalRequest);
					else
						performedRequests.Add(new EmptyDataRequest(innerRequest.OriginalRequest) { PreviousTimestamp = lastCallbackRequest });
				}

				SystemLog("CALLBACK REQUESTS: " + requestTimestamp + "   LAST: " + lastCallbackRequest, true);
				CallbackChanges(new DataRequests() { Requests = performedRequests });

				// lastCallbackRequest becomes the PreviousTimestamp handed to the next batch.
				awaitingRequest = requestTimestamp + 1;
				lastProcessingTime = DateTime.Now;
				lastNotSuccessProcessingTime = null;
				lastCallbackRequest = requestTimestamp;
			}
			catch (Exception ex)
			{
				LogActivity(LogItemType.ProcessRequest, ex.ToString(), "", "");
			}
			finally
			{
				// This also runs after a success, where the field was just cleared, so the gap
				// clock restarts whenever it is null on exit.
				if (lastNotSuccessProcessingTime == null)
					lastNotSuccessProcessingTime = DateTime.Now;
			}
		}
	}

	/// <summary>
	/// Collects requests with consecutive timestamps from fromTimestamp and stops at the first gap
	/// or after maximum items. For example, from 10 with maximum 3 and queued 10, 11, 13, it
	/// returns 10 and 11. Only the first request of each timestamp is taken.
	/// </summary>
	private List<NormalizedRequest> GetFollowingRequests(long fromTimestamp, List<NormalizedRequest> requests, int maximum)
	{
		List<NormalizedRequest> result = new List<NormalizedRequest>();

        for (long i = fromTimestamp; i < fromTimestamp + maximum; i++)
		{
			NormalizedRequest request = requests.FirstOrDefault(x => x.Timestamp == i);
			if (request == null)
				break;
			result.Add(request);
		}

		return result;
	}
	

	/// <summary>
	/// Any non-null ListChangeType, even a blank one, goes to PerformChangeList.
	/// </summary>
	private bool ProcessRequest(NormalizedRequest request, long lastCallbackRequest)
	{
		if (request.ListChangeType != null)
			return PerformChangeList(request, lastCallbackRequest);
		else
			return PerformSetProperty(request, lastCallbackRequest);
	}

	/// <summary>
	/// Collapses queued requests that a later request makes redundant, and records the timestamps
	/// that disappear in removedRequests so ProcessRequests can step over them.
	/// </summary>
	private void ClearRedundantRequest()
	{
		lock (syncLock)
		{
			List<NormalizedRequest> newRequests;

			Dictionary<string, NormalizedRequest> dictionary = new Dictionary<string, NormalizedRequest>();
			int counter = 0;

			foreach (NormalizedRequest request in requests)
			{
				// Requests without an ObjectId get no key. Of these, only the ones with a null
				// ProjectId survive, through the union below.
				if (request.ObjectId == null)
					continue;

				string requestKey = null;

				// Any keyed or list request other than Clear, SetList or Replace raises counter.
				// Since counter ends every key, requests after such a change never merge with
				// earlier ones. Examples include a null ListChangeType with a non-null Key.
				if (!string.IsNullOrWhiteSpace(request.ListChangeType) && request.Key == null)
				{
					requestKey = request.ListChangeType;

					if (request.ListChangeType != "Clear" && request.ListChangeType != "SetList" && request.ListChangeType != "Clear"
						&& request.ListChangeType != "Replace" && request.ListChangeType != "SetList")
						counter++;

				}
				else if (request.Key != null)
				{
					requestKey = request.ListChangeType;

					if (request.ListChangeType != "Clear" && request.ListChangeType != "SetList" && request.ListChangeType != "Clear"
						&& request.ListChangeType != "Replace" && request.ListChangeType != "SetList")
						counter++;
				}

				// Clear or SetList replaces the whole list, so every earlier entry whose key
				// begins with this object and property is dropped.
				if (requestKey == "SetList" || requestKey == "Clear")
				{
					string mainKey = request.ObjectId + "?" + request.PropertyName;

					foreach (string otherKey in dictionary.Keys.Where(x => x.StartsWith(mainKey)).ToList())
						dictionary.Remove(otherKey);
				}

				// For example, two property sets on object A, property P, with no index or key and
				// counter 0 share one key. The later one takes the earlier one's place.
				string key = request.ObjectId + "?" + request.PropertyName + "?" + request.Index + "-" + request.Key?.GetHashCode() +
				"?" + request.AdditionalGroupingProperty + counter;

				if (dictionary.ContainsKey(key))
                {
					dictionary[key] = request;
					request.OriginalRequest.PreviousTimestamp = dictionary[key].OriginalRequest.PreviousTimestamp;
				}
				else
					dictionary.Add(key, request);
			}

			// Requests with a null ProjectId are kept unconditionally; the result stays sorted by
			// timestamp.
			newRequests = dictionary.Values.Union(requests.Where(x => x.ProjectId == null)).OrderBy(x => x.Timestamp).ToList();

			// If every request of the awaited timestamp was dropped, the awaited value moves on.
			// For example, when a set at 3 is replaced by one at 4 and awaiting was 3, it becomes
			// 4.
			while (!newRequests.Any(x => x.Timestamp == awaitingRequest) && requests.Any(x => x.Timestamp == awaitingRequest))
				awaitingRequest++;

			// Removed timestamps below the awaited value, or still used by a surviving request,
			// are not kept.
			removedRequests.UnionWith(requests.Where(x => !newRequests.Contains(x)).Select(x => x.Timestamp).ToList());
			removedRequests.RemoveWhere(x => awaitingRequest > x);
			removedRequests.RemoveWhere(x => newRequests.Any(y => y.Timestamp == x));

			requests = newRequests;
		}
	}

	/// <summary>
	/// Writes the session's project file and management data unless the last save was under 5
	/// seconds ago and enforce is false. An unknown or empty projectId does nothing.
	/// </summary>
	private void Save(string projectId, bool enforce = false)
	{
		ProjectSession projectSession = GetProjectSession(projectId, true);
		if (projectSession == null)
			return;

		// For example, a save at 10:00:00 causes a non-enforced call at 10:00:04 to return without
		// writing.
		if (!enforce && projectSession.LastSave != null && DateTime.Now.Subtract(projectSession.LastSave.Value).TotalSeconds <= 5)
			return;

		projectSession.LastSave = DateTime.Now;
		
		// Records the current value of the timestamp field, alongside the wall-clock time.
		projectSession.LastSaveTimestamp = timestamp;

		Project project = projectSession.Project;
		if (projectSession.ProjectReference != null)
		{
			// The project reference gets a fresh Version and the repository is saved before the
			// file is written.
			projectSession.ProjectReference.Version = Guid.NewGuid();
			ServerRepository.Default.Save();
		}

		if (project != null)
		{
			new SimXmlWriter(project, ImageSaveType.EmbedImage) { SaveUniqueInstanceId = true, OpenWindowsSaveType = OpenWindowsSavingType.DoNotSave }.Save(project.Filename);
			project.UnlockFile();

			LogActivity(LogItemType.ProjectSaved, null, projectId);
			SystemLog("SAVED PROJECT " + projectId + " TO " + project.Filename, true);
		}

		ElleRen.ProjectManagement.Data.ManagementData managementdata = projectSession.ManagementData;
		if (managementdata != null)
		{
				managementdata.Save(managementdata.Filename);

				LogActivity(LogItemType.ProjectSaved, null, projectId);
				SystemLog("SAVED PROJECT " + projectId + " TO " + managementdata.Filename, true);
		}
	}

	/// <summary>
	/// A null or empty id yields null. An unknown id yields null only with suppressException;
	/// otherwise it throws InvalidOperationException.
	/// </summary>
	private ProjectSession GetProjectSession(string projectId, bool suppressException = false)
	{
		if (string.IsNullOrEmpty(projectId))
			return null;

		if (!this.projectSessions.ContainsKey(projectId))
		{
			if (suppressException)
				return null;
			else
				throw new InvalidOperationException("Cannot get session for project " + projectId + ".");
		}

		return this.projectSessions[projectId];
	}
	
	/// <summary>
	/// Always returns true. Failures surface as exceptions, such as an unknown project or a
	/// ListChangeType that Enum.Parse does not recognise.
	/// </summary>
	public bool PerformChangeList(NormalizedRequest request, long previousTimestamp)
	{
		SystemLog(request.Timestamp + ":  PERFORMED CHANGE LIST REQ (" + request.ListChangeType + ") listName=" + request.PropertyName + ", projectId=" + request.ProjectId + ", objectId=" + request.ObjectId, true);
		LogActivity(LogItemType.ListChange, request.PropertyName, request.ProjectId, request.UserId);

		request.OriginalRequest.PreviousTimestamp = previousTimestamp;

		ProjectSession session = GetProjectSession(request.ProjectId);
		Project project = session.Project;

		ChangeApplier changeApplier = new ChangeApplier(session.SerializationMapBuilder, typeMappings.CodeToTypeNames,
			new List<ITypeConverter> { new DefaultImplicitConverter() })
		{
			SuppressNotifying = true
		};

		// Dictionary entries are addressed by Key when present, else by RawKey. Other lists are
		// addressed by Index.
		if (request.IsDictionaryRequest)
		{
			if (request.Key != null)
			{
				changeApplier.ApplyListChange(request.ObjectId, request.PropertyName,
					(ListChangeType)Enum.Parse(typeof(ListChangeType), request.ListChangeType), request.Key, request.RawData, timestamp);
			}
			else
			{
				changeApplier.ApplyListChange(request.ObjectId, request.PropertyName,
					(ListChangeType)Enum.Parse(typeof(ListChangeType), request.ListChangeType), request.RawKey, request.RawData, timestamp);
			}
		}
		else
		{
			changeApplier.ApplyListChange(request.ObjectId, request.PropertyName,
					(ListChangeType)Enum.Parse(typeof(ListChangeType), request.ListChangeType), request.Index, request.RawData, timestamp); ;
		}

		// Loaders the applier could not finish are queued for the project and retried at once,
		// before the throttled save.
		AddPendingLoaders(request.ProjectId, changeApplier.GetPendingLoaders());
		PerformPendingLoaders(request.ProjectId);

		Save(request.ProjectId);

		return true;
	}

	/// <summary>
	/// Creates the project's loader list on first use, then appends.
	/// </summary>
	private void AddPendingLoaders(string projectId, List<IPendingLoader> loaders)
	{
		if (!this.pendingLoaders.ContainsKey(projectId))
			this.pendingLoaders.Add(projectId, new List<IPendingLoader> ());

		this.pendingLoaders[projectId].AddRange(loaders);
	}

	/// <summary>
	/// Retries every queued loader with a fresh deserializer. It expects an entry for projectId,
	/// which both callers create first through AddPendingLoaders.
	/// </summary>
	internal void PerformPendingLoaders(string projectId)
	{
		List<IPendingLoader> loaders = pendingLoaders[projectId];

		ProjectSession projectSession = GetProjectSession(projectId, true);

		if (projectSession != null)
		{
			ObjectDeserializer objectDeserializer = new ObjectDeserializer(projectSession.SerializationMapBuilder.Map);
			objectDeserializer.TypeCodes = typeMappings.CodeToTypeNames;
			objectDeserializer.Converters.Clear();
			objectDeserializer.Converters.AddRange(new List<ITypeConverter> { new DefaultImplicitConverter() });

			List<IPendingLoader> successful = new List<IPendingLoader>();
			foreach (IPendingLoader loader in loaders)
			{
				if (loader.TryLoad(objectDeserializer))
					successful.Add(loader);
			}

			// Loaders older than two minutes are dropped even if they failed. For example, one
			// created at 10:00 and failing at 10:03 is removed.
			DateTime thresholdDate = DateTime.Now.AddMinutes(-2);
			
			loaders.RemoveAll(x => successful.Contains(x) || x.CreationDate < thresholdDate);

			this.pendingLoaders[projectId] = loaders;
			if (this.pendingLoaders[projectId].Count == 0)
				this.pendingLoaders.Remove(projectId);

			// With nothing pending and no active sessions, the project is saved and disposed.
			if (loaders.Count == 0 && projectSession.ActiveSessions.Count == 0)
				SaveAndDisposeProject(projectId, projectSession);
		}
	}

	/// <summary>
	/// Returns false when the applier does not apply the change. Then no loaders run, nothing is
	/// saved, and the timestamp goes into removedRequests.
	/// </summary>
	public bool PerformSetProperty(NormalizedRequest request, long previousTimestamp)
	{
		SystemLog(request.Timestamp + ":  PERFORMED PROPERTY SET REQ  property = " + request.PropertyName + ", projectId=" + request.ProjectId + ", objectId=" + request.ObjectId, true);

		LogActivity(LogItemType.PropertyChange, request.PropertyName, request.ProjectId, request.UserId, request.Data?.ToString());

		ProjectSession projectSession = GetProjectSession(request.ProjectId);
		Project project = projectSession.Project;
		
		ChangeApplier changeApplier = new ChangeApplier(projectSession.SerializationMapBuilder, typeMappings.CodeToTypeNames,
			new List<ITypeConverter> { new DefaultImplicitConverter() })
		{
			SuppressNotifying = true
		};

		bool performed = false;
		
		// Typed Data takes precedence; RawData is used only when Data is null.
		if (request.Data != null)
			performed = changeApplier.ApplyPropertyChange(request.ObjectId, request.PropertyName, request.Data, timestamp);
		else
			performed = changeApplier.ApplyPropertyChange(request.ObjectId, request.PropertyName, request.RawData, timestamp);

		if (performed)
		{
			AddPendingLoaders(request.ProjectId, changeApplier.GetPendingLoaders());
			PerformPendingLoaders(request.ProjectId);

			request.OriginalRequest.PreviousTimestamp = previousTimestamp;
			Save(request.ProjectId);

			return true;
		}
		else
		{
			SystemLog(request.Timestamp + ": NOT APPLIED", true);
			// When called from ProcessRequests this thread already holds syncLock; lock is
			// re-entrant, so this does not block.
			lock (syncLock)
				this.removedRequests.Add(request.OriginalRequest.Timestamp);

			return false;
		}
	}

	/// <summary>
	/// Broadcasts one request to every ObjectsChangedSubscriber on a background task without
	/// waiting for it. Each subscriber gets its own converted message.
	/// </summary>
	private void CallbackPropertyChange(DataRequest request)
	{
		SystemLog("CALLBACK PROPERTY CHANGED TO RQ:" + request.Timestamp, true);
		Task.Factory.StartNew(() =>
		{
			Subscribers.Select(x => x.Key).OfType<ObjectsChangedSubscriber>().AsParallel().ForAll(x =>
			{
				SystemLog("CALLBACK PROPERTY CHANGED TO :" + x.UserId + "/" + x.SessionId + ", RQ:" + request.Timestamp, true);
				x.Update(x, new ObjectsChangedArgs
				{
					DataRequests = GetDataRequests(request)
				});
			});
		});
	}

	/// <summary>
	/// Same broadcast as CallbackPropertyChange, without the per-subscriber log line.
	/// </summary>
	private void CallbackListChange(DataRequest request)
	{
		SystemLog("CALLBACK LIST CHANGED TO RQ:" + request.Timestamp, true);

		Task.Factory.StartNew(() =>
		{
			Subscribers.Select(x => x.Key).OfType<ObjectsChangedSubscriber>().AsParallel().ForAll(x => {
				x.Update(x, new ObjectsChangedArgs
				{
					DataRequests = GetDataRequests(request)
				});
			});
		});
	}
	

	/// <summary>
	/// Wraps a single request in a gRPC DataRequests message.
	/// </summary>
	private Service.ServiceGRpc.DataRequests GetDataRequests(DataRequest request)
	{
		return new Service.ServiceGRpc.DataRequests
		{
			Requests = { Service.ServiceGRpc.GarreTixGrpcServiceImplementation.Convert(request) }
		};
	}

	/// <summary>
	/// Converts each request in order into one gRPC message; an empty sequence gives an empty
	/// message.
	/// </summary>
	private Service.ServiceGRpc.DataRequests GetDataRequests(IEnumerable<DataRequest> requests)
	{
		Service.ServiceGRpc.DataRequests datarequests = new Service.ServiceGRpc.DataRequests();

		foreach (DataRequest request in requests)
			datarequests.Requests.Add(Service.ServiceGRpc.GarreTixGrpcServiceImplementation.Convert(request));

		return datarequests;
	}

	/// <summary>
	/// Does nothing for a null or empty batch or for an unknown project.
	/// </summary>
	private void CallbackChanges(DataRequests requests)
	{
		if (requests == null || requests.Requests.Count == 0)
			return;

		// The whole batch is treated as belonging to the project of its first request.
		string projectId = requests.Requests[0].ProjectId;
		ProjectSession projectSession = GetProjectSession(projectId, true);

		if (projectSession == null)
			return;

		SystemLog("CALLBACK MULTIPLE REQUESTS: TS=" + requests.Requests.First().Timestamp + ", COUNT=" + requests.Requests.Count, true);

		// Locks are taken before the broadcast starts. Unlocking below does not wait for the
		// background task.
		List<Lock> locks = TemporaryLockObjects(requests);

		Task.Factory.StartNew(() =>
		{
			Subscribers.Select(x => x.Key).OfType<ObjectsChangedSubscriber>().AsParallel().ForAll(x => {
				x.Update(x, new ObjectsChangedArgs
				{
					DataRequests = GetDataRequests(requests.Requests)
				});
			});
		});

		// Only with exactly one active session are the temporary locks released here.
		if (projectSession.ActiveSessions.Count == 1)
			projectSession.LockManager.Unlock(locks);

		ClearInactiveSessions();
	}

	/// <summary>
	/// Locks the object of each request that has an ObjectId for the sending user. Every lock
	/// carries the batch's highest timestamp.
	/// </summary>
	private List<Lock> TemporaryLockObjects(DataRequests requests)
	{
		long maxTimestamp = requests.Requests.Max(x => x.Timestamp);
		List<Lock> locks = new List<Lock>();

		foreach (DataRequest request in requests.Requests)
		{
			string objectId = request.ObjectId;
			if (!String.IsNullOrEmpty(objectId))
			{
				string projectId = request.ProjectId;
				string userId = request.Sender;
				User user = ServerRepository.Default.GetUserById(userId);
				// Uses the request's own project and throws if that project has no session.
				LockManager lockManager = GetProjectSession(projectId).LockManager;
				locks.AddRange(lockManager.Lock(user, LockType.Element, maxTimestamp, [objectId]));
			}
		}

		return locks;
	}

	/// <summary>
	/// Broadcasts the given lock definitions, marked as locked, to every LockChangedSubscriber on a
	/// background task. The array is converted once per subscriber.
	/// </summary>
	private void CallbackObjectLock(LockDefinition[] locks)
	{
		Task.Factory.StartNew(() =>
		{
			Subscribers.Select(x => x.Key).OfType<LockChangedSubscriber>().AsParallel().ForAll(x => {
				x.Update(x, new LockChangedArgs
				{
					Locks = this.Convert(locks),
					SetLocked = true
				});
			});
		});
	}

	/// <summary>
	/// Converts each lock definition to its gRPC form, keeping the input order.
	/// </summary>
	private Service.ServiceGRpc.LockDefinition[] Convert(LockDefinition[] locks)
	{
		List<Service.ServiceGRpc.LockDefinition> result = new List<Service.ServiceGRpc.LockDefinition>();
		foreach (LockDefinition lockDefinition in locks)
			result.Add(Service.ServiceGRpc.GarreTixGrpcServiceImplementation.Convert(lockDefinition));

		return result.ToArray();
	}
}
