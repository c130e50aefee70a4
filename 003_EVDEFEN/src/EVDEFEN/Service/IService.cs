/*
 * Base for every game service, tracking readiness in one flag shared by Start and Disconnect.
 */
namespace EVDEFEN.Service
{
    public delegate void ServiceCallback();
    public delegate void ServiceCallbackError(object obj);

    public abstract class IService
    {

        public ServiceCallback onServiceReady;
        public ServiceCallbackError onServiceError;
        public ServiceCallback onServiceDisconnect;

        protected bool _isReady = false;

        public bool IsReady { get { return _isReady; } }

        protected IService() { }//no constructing a base class

        public virtual void Start()
        {
            if (A.Log) UnityEngine.Debug.Log("!! Calling IService Start");
            // The flag makes Start idempotent: only the first call after construction or after a
            // disconnect sets ready and fires onServiceReady.
            if (!_isReady)
            {
                _isReady = true;
                onServiceReady();
            }
        }

        public virtual void Disconnect()
        {
            if (A.Log) UnityEngine.Debug.Log("!! Calling IService Disconnect");
            // onServiceDisconnect fires only when the service was ready, so repeated calls do
            // nothing.
            if (_isReady)
            {
                _isReady = false;
                onServiceDisconnect();
            }
        }
    }
}
