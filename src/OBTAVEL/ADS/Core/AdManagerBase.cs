/*
 * Base for the banner, interstitial and rewarded managers. It keeps one ProviderStatus per
 * provider and a matching StatusListener that records load state and timing. Provider callbacks
 * arrive on other threads and are moved to the main thread through NextFrameCall, where they
 * update the status, report it to AdsInterop and call the manager's virtual hooks. A repeating
 * interval check expires timed states and triggers UpdateStack, and it stops itself once no
 * listener has a pending timestamp.
 */
using UnityEngine;

namespace OBTAVEL.ADS.Core
{
    internal abstract class AdManagerBase
    {
        /// <summary>
        /// Tracks one provider's load state. status_time_stamp is the time at which the current
        /// state expires: 0 means there is no deadline, and float.MaxValue means it never expires
        /// through CheckState.
        /// </summary>
        public sealed class StatusListener : IBannerListener, IInterstitialListener, IRewardedListener, IAdStatus
        {
            public int index;
            public AdStatus state = AdStatus.None;
            public string error;
            public float status_time_stamp;
            private float last_request_time_stamp;
            public float request_interval;
            private AdManagerBase manager;

            public AdStatus status
            {
                get
                {
                    return state;
                }
            }

            public void SetManager(AdManagerBase manager, int index)
            {
                this.index = index;
                this.manager = manager;
                // The interval starts at the manager's minimum and can only grow, through
                // OnLoadedMainThread.
                request_interval = manager.GetMinimumRequestInterval();
            }

            /// <summary>
            /// If a deadline has passed, a Loading state becomes DelayFiledToLoad with a fresh
            /// deadline one interval later and returns false. Any other state returns to Idle and
            /// returns true, so the manager knows to rebuild its stack.
            /// </summary>
            public bool CheckState(float curr_time)
            {
                bool update = false;

                if (status_time_stamp != 0 && status_time_stamp < curr_time)
                {
                    if (state == AdStatus.Loading)
                    {
                        state = AdStatus.DelayFiledToLoad;
                        error = "Request timeout";
                        status_time_stamp = Time.time + request_interval;
                    }
                    else
                    {
                        state = AdStatus.Idle;
                        error = null;
                        status_time_stamp = 0;
                        update = true;
                    }

                    AdsInterop.SetStatus(manager.type, GetIdentifier(), false);
                }

                return update;
            }

            /// <summary>
            /// The loading timeout is half the request interval; for example, a 20 second interval
            /// requested at time 100 expires at 110, when CheckState marks it as a timeout.
            /// </summary>
            public void SetLoadingState()
            {
                last_request_time_stamp = Time.time;
                state = AdStatus.Loading;
                error = null;
                status_time_stamp = last_request_time_stamp + (request_interval * 0.5f);
                AdsInterop.SetStatus(manager.type, GetIdentifier(), false);
            }

            public void CancelLoadingState()
            {
                state = AdStatus.Idle;
                error = null;
                status_time_stamp = 0;
                last_request_time_stamp = 0;
                AdsInterop.SetStatus(manager.type, GetIdentifier(), IsReady());
            }

            /// <summary>
            /// A delay of 0 means the default request interval is used before the provider becomes
            /// Idle again.
            /// </summary>
            public void SetErrorState(float delay = 0)
            {
                state = AdStatus.FiledToLoad;
                if (delay == 0)
                {
                    delay = request_interval;
                }
                status_time_stamp = Time.time + delay;
                AdsInterop.SetStatus(manager.type, GetIdentifier(), false);
                last_request_time_stamp = 0;
            }

            /// <summary>
            /// Does nothing for NotEnabled, FreeCapping, or when the provider itself is in a failed
            /// state. Otherwise None and Paused swap, Ignore returns to Idle, and any other state
            /// becomes Ignore. A float.MaxValue deadline keeps Paused and Ignore from expiring.
            /// </summary>
            public void ToggleIgnoreMode()
            {
                if (state == AdStatus.NotEnabled || state == AdStatus.FreeCapping)
                {
                    return;
                }

                var provider_state = manager[index].state;

                if (provider_state != AdStatus.FiledToLoad && provider_state != AdStatus.DelayFiledToLoad)
                {
                    switch (state)
                    {
                        case AdStatus.None:
                            status_time_stamp = float.MaxValue;
                            state = AdStatus.Paused;
                            break;

                        case AdStatus.Paused:
                            status_time_stamp = 0;
                            error = null;
                            state = AdStatus.None;
                            break;

                        case AdStatus.Ignore:
                            status_time_stamp = 0;
                            error = null;
                            state = AdStatus.Idle;
                            break;

                        default:
                            state = AdStatus.Ignore;
                            status_time_stamp = float.MaxValue;
                            error = "Ignored";
                            break;
                    }
                    last_request_time_stamp = 0;
                    AdsInterop.SetStatus(manager.type, GetIdentifier(), IsReady());
                    manager.UpdateStack();
                }
            }

            private void OnClickMainThread()
            {
                manager.OnClick(this);
            }

            /// <summary>
            /// The interval is raised to the longest load time seen; for example, with a 15 second
            /// interval, a load that took 22 seconds sets it to 22.
            /// </summary>
            private void OnLoadedMainThread()
            {
                error = null;
                state = AdStatus.Idle;
                status_time_stamp = 0;
                if (last_request_time_stamp != 0)
                {
                    request_interval = Mathf.Max(request_interval, Time.time - last_request_time_stamp);
                }
                manager.OnLoaded(this);
                AdsInterop.SetStatus(manager.type, GetIdentifier(), true);
                last_request_time_stamp = 0;
            }

            private void OnFailedToLoadMainThread()
            {
                status_time_stamp = Time.time + request_interval;
                AdsInterop.SetStatus(manager.type, GetIdentifier(), false);
                manager.OnFailedToLoad(this);
            }

            private void OnCompletedMainThread()
            {
                manager.OnCompleted(this);
            }

            private void OnShownMainThread()
            {
                manager.OnShown(this);
            }

            private void OnClosedMainThread()
            {
                manager.OnClosed(this);
                AdsInterop.SetStatus(manager.type, GetIdentifier(), false);
            }

            void IBannerListener.OnClick()// Called from other thread                                               
            {
                NextFrameCall.Add(OnClickMainThread);
            }

            void IBannerListener.OnLoaded()
            {                
                NextFrameCall.Add(OnLoadedMainThread);
            }

            /// <summary>
            /// This runs on a provider thread, so the fields are written under a lock. The
            /// float.MaxValue deadline stops CheckState from acting until the main-thread handler
            /// sets a real one.
            /// </summary>
            void IBannerListener.OnFailedToLoad(string error)
            {
                lock (this)
                {
                    this.error = error;
                    status_time_stamp = float.MaxValue;
                    state = AdStatus.FiledToLoad;
                    last_request_time_stamp = 0;
                }
                NextFrameCall.Add(OnFailedToLoadMainThread);
            }

            void IRewardedListener.OnCompleted()
            {
                NextFrameCall.Add(OnCompletedMainThread);
            }

            void IInterstitialListener.OnShown()
            {
                NextFrameCall.Add(OnShownMainThread);
            }

            private void OnClosedToEndFrame()
            {
                NextFrameCall.Add(OnClosedMainThread);
            }

            // Called from other thread
            void IInterstitialListener.OnClosed()
            {
                // The close is passed through two NextFrameCall hops, so OnClosedMainThread runs
                // one queue cycle after the other events.
                NextFrameCall.Add(OnClosedToEndFrame);
            }

            public AdPosition GetPosition()
            {
                return manager.GetPosition();
            }

            public AdSize GetSize()
            {
                return manager.GetSize();
            }

            public string GetMediationName()
            {
                return manager[index].GetMediationName(manager.type);
            }

            public string GetError()
            {
                return error;
            }

            public string GetStatusName()
            {
                return state.ToString();
            }

            public string GetIdentifier()
            {
                return manager[index].info.identifier;
            }

            public bool IsReady()
            {
                return state != AdStatus.NotEnabled && manager[index].IsAdReady(manager.type);
            }
        }

        /// <summary>
        /// call_count_in_stack is declared for derived managers; update_stack_interval is the
        /// period of the repeating interval check, in seconds.
        /// </summary>
        protected const int call_count_in_stack = 2;
        protected const float update_stack_interval = 2f;
        public readonly AdType type;
        protected readonly ProviderStatus[] providers;
        protected readonly StatusListener[] status;
        public int update_stack_version;
        /// <summary>
        /// Index of the provider used most recently, or -1 when there is none;
        /// AdsManager.GetLastInfo reads it.
        /// </summary>
        public int active_index = -1;
        public string last_mediation_name;

        private Coroutine check_intervals_loop;
        private bool enabled;

        protected abstract float GetMinimumRequestInterval();

        /// <summary>
        /// settings lists this type's providers as indices into available_providers, in the order
        /// they are asked. A source manager being replaced stops its work.
        /// </summary>
        public AdManagerBase(AdType type, int[] settings, ProviderStatus[] available_providers, AdManagerBase source)
        {
            this.type = type;
            int count = settings == null ? 0 : settings.Length;
            providers = new ProviderStatus[count];
            status = new StatusListener[count];
            for (var i = 0; i < count; i++)
            {
                providers[i] = available_providers[settings[i]];
            }
            if (source != null)
            {
                source.enabled = false;
                CoroutineHandler.Stop(source.check_intervals_loop);
                source.check_intervals_loop = null;
            }
            for (var i = 0; i < count; i++)
            {
                if (providers[i].IsInitialized())
                {
                    CreateListener(i);
                }
            }
        }

        public void CreateListener(ProviderStatus provider)
        {
            // Providers not held by this manager are ignored.
            int index = IndexOf(provider);
            if (index > -1)
            {
                CreateListener(index);
                UpdateStack();
            }
        }

        /// <summary>
        /// A provider that does not serve this type keeps a NotEnabled listener.
        /// </summary>
        protected void CreateListener(int index)
        {
            var listener = new StatusListener();
            listener.SetManager(this, index);
            if (!providers[index].TrySetListener(type, listener))
            {
                listener.state = AdStatus.NotEnabled;
            }
            status[index] = listener;
        }

        public ProviderStatus this[int index]
        {
            get
            {
                return providers[index];
            }
        }

        /// <summary>
        /// Compares by reference and returns -1 when the provider is not found.
        /// </summary>
        public int IndexOf(ProviderStatus provider)
        {
            for (var i = 0; i < providers.Length; i++)
            {
                if (provider == providers[i])
                {
                    return i;
                }
            }
            return -1;
        }

        public void OnEnable()
        {
            enabled = true;
            // UpdateStack is scheduled with a one second delay rather than called straight away.
            DelayedCallHandler.Invoke(this, UpdateStack, 1f, true, true);
        }

        public void OnDisable()
        {
            enabled = false;
            for (var i = 0; i < providers.Length; i++)
            {
                SafeDisposeAd(i);
            }
        }

        private void SafeDisposeAd(int index)
        {
            if (status[index] == null || status[index].state == AdStatus.NotEnabled)
            {
                return;
            }
            try
            {
                providers[index].DisposeAd(type);
            }
            catch (System.Exception ex)
            {
                Warning("Dispose failed: " + ex.Message, index);
            }
            if (index == active_index)
            {
                active_index = -1;
            }
            status[index].CancelLoadingState();
        }

        /// <summary>
        /// Walks the providers in order: stops at the first one with an ad ready, asks the idle ones
        /// for an ad, and keeps at most call_count_in_stack loads running. Failed, ignored and
        /// paused ones are passed over until their state changes.
        /// </summary>
        public virtual void UpdateStack()
        {
            if (!enabled)
            {
                return;
            }
            update_stack_version++;
            int calls = 0;
            for (var i = 0; i < status.Length && calls < call_count_in_stack; i++)
            {
                var listener = status[i];
                if (listener == null)
                {
                    continue;
                }
                if (listener.state == AdStatus.Loading)
                {
                    calls++;
                }
                else if (listener.state == AdStatus.None || listener.state == AdStatus.Idle)
                {
                    if (listener.IsReady())
                    {
                        break;
                    }
                    listener.SetLoadingState();
                    if (providers[i].RequestAd(type))
                    {
                        calls++;
                    }
                    else
                    {
                        listener.SetErrorState();
                    }
                }
            }
            for (var i = 0; i < status.Length; i++)
            {
                if (status[i] != null && status[i].status_time_stamp > 0)
                {
                    StartHandlerIntervals();
                    break;
                }
            }
        }

        /// <summary>
        /// Guarded so that only one repeating loop runs at a time.
        /// </summary>
        protected void StartHandlerIntervals()
        {
            if (check_intervals_loop == null)
            {
                check_intervals_loop = DelayedCallHandler.InvokeRepeating(this, HandleIntervals, update_stack_interval, true, true);
            }
        }

        /// <summary>
        /// The loop keeps running while any listener has a positive deadline, which includes the
        /// float.MaxValue used by paused and ignored listeners.
        /// </summary>
        private void TryStopHandlerIntervals()
        {
            for (var i = 0; i < status.Length; i++)
            {
                if (status[i] != null && status[i].status_time_stamp > 0)
                {
                    return;
                }
            }
            CoroutineHandler.Stop(check_intervals_loop);
            check_intervals_loop = null;
        }

        /// <summary>
        /// The results are combined with |= so every listener is checked on each tick, and
        /// UpdateStack runs at most once per tick.
        /// </summary>
        private void HandleIntervals()
        {
            bool update = false;
            float time = Time.time;
            for (var i = 0; i < status.Length; i++)
            {
                update |= status[i] != null && status[i].CheckState(time);
            }
            if (update)
            {
                UpdateStack();
            }
        }

        public bool IsReady()
        {
            bool isReady = false;
            for (var i = 0; i < status.Length && !isReady; i++)
            {
                isReady = status[i] != null && status[i].state != AdStatus.Ignore && status[i].IsReady();
            }
            return isReady;
        }

        /// <summary>
        /// Shows the ad of the first provider in order that has one ready, and keeps its identifier
        /// as the last shown of this type.
        /// </summary>
        virtual public bool Show()
        {
            for (var i = 0; i < status.Length; i++)
            {
                if (status[i] != null && status[i].state != AdStatus.Ignore && status[i].IsReady())
                {
                    active_index = i;
                    last_mediation_name = status[i].GetMediationName();
                    PlayerPrefs.SetString(AdsManager.last_info_prefs + type.ToString(), status[i].GetIdentifier());
                    providers[i].ShowAd(type);
                    return true;
                }
            }
            return false;
        }

        virtual public bool Hide()
        {
            return false;
        }

        virtual public AdPosition GetPosition()
        {
            return AdPosition.None;
        }

        virtual public AdSize GetSize()
        {
            return null;
        }

        /// <summary>
        /// A successful load may be the last pending deadline, so the interval loop is given a
        /// chance to stop.
        /// </summary>
        virtual protected void OnLoaded(StatusListener handler)
        {
            Log("Loaded", handler.index);
            AnalyticsLog("Loaded", handler.index);
            TryStopHandlerIntervals();
        }

        virtual protected void OnFailedToLoad(StatusListener handler)
        {
            Warning("Failed to Load: " + handler.error, handler.index);
            UpdateStack();
        }

        virtual protected void OnCompleted(StatusListener handler)
        {
            Log("Completed", handler.index);
            AnalyticsLog("Reward", handler.index);
        }

        virtual protected void OnShown(StatusListener handler)
        {
            Log("Shown", handler.index);
            AnalyticsLog("Shown", handler.index);
        }

        private void OnClosed()
        {
            OnClosed(null);
        }

        /// <summary>
        /// Null comes from the parameterless overload; in that case nothing is logged, but the
        /// stack is still updated.
        /// </summary>
        virtual protected void OnClosed(StatusListener handler)
        {
            if (handler != null)
            {
                Log("Closed", handler.index);
                AnalyticsLog("Closed", handler.index);
            }
            UpdateStack();
        }

        virtual protected void OnClick(StatusListener handler)
        {
            Log("Click", handler.index);
            AnalyticsLog("Click", handler.index);
        }

        public IAdStatus[] GetStatus()
        {
            return status;
        }

        /// <summary>
        /// Logs only when the ads debug setting is on. An index outside the provider range leaves
        /// out the provider name.
        /// </summary>
        public void Log(string message, int index = -1)
        {
            if (OBTAVELSettings.settings.ads_manager_debug)
            {
                string log;
                if (index < 0 || index > (providers.Length - 1))
                {
                    log = string.Empty;
                }
                else
                {
                    log = providers[index].GetName();
                }
                AdsManager.Log(type + "\t" + log + message);
            }
        }

        public void Warning(string message, int index = -1)
        {
            string log;
            if (index < 0 || index > (providers.Length - 1))
            {
                log = string.Empty;
            }
            else
            {
                log = providers[index].GetName();
            }
            AdsManager.LogWarning(type + "\t" + log + message);
        }

        /// <summary>
        /// The event always carries the ad type and action; the adapter name is added only for a
        /// valid provider index.
        /// </summary>
        public void AnalyticsLog(string action, int i)
        {
            var parameters = new System.Collections.Generic.Dictionary<string, object>(4)
            {
                {"ad",type.ToString()},{"action",action}
            };
            if (i > -1 && i < providers.Length)
            {
                parameters.Add("adapter", providers[i].GetName());
            }
            AnalyticsManager.Log("OBTAVEL_AdEvent", parameters);
        }
    }
}
