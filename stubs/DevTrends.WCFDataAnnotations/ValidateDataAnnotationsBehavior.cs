// Stand-in for the DevTrends.WCFDataAnnotations package, which no registry serves: validates the
// DataAnnotations of every operation input before the operation runs. Mono ignores the attribute
// form and never calls parameter inspectors, so the behavior is also registered in Web.config
// (ValidateDataAnnotationsElement) and wraps each operation's invoker. A failure answers 400 with
// the messages in the status description, without calling the operation and without throwing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;

namespace DevTrends.WCFDataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ValidateDataAnnotationsBehavior : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpoint in channelDispatcher.Endpoints)
                {
                    foreach (DispatchOperation operation in endpoint.DispatchRuntime.Operations)
                    {
                        if (!(operation.Invoker is ValidatingInvoker))
                        {
                            operation.Invoker = new ValidatingInvoker(operation.Invoker);
                        }
                    }
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    public class ValidateDataAnnotationsElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(ValidateDataAnnotationsBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new ValidateDataAnnotationsBehavior();
        }
    }

    class ValidatingInvoker : IOperationInvoker
    {
        readonly IOperationInvoker inner;

        public ValidatingInvoker(IOperationInvoker inner)
        {
            this.inner = inner;
        }

        public object[] AllocateInputs()
        {
            return inner.AllocateInputs();
        }

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            List<string> errors = new List<string>();
            foreach (object input in inputs)
            {
                if (input == null || input is string || input.GetType().IsPrimitive)
                {
                    continue;
                }
                List<ValidationResult> results = new List<ValidationResult>();
                Validator.TryValidateObject(input, new ValidationContext(input, null, null), results, true);
                foreach (ValidationResult result in results)
                {
                    errors.Add(result.ErrorMessage);
                }
            }
            if (errors.Count == 0)
            {
                return inner.Invoke(instance, inputs, out outputs);
            }
            // At this point the package's parameter inspector throws a FaultException carrying the
            // messages. This stub instead sets the status and returns a null result with no
            // outputs, so the operation body never runs.
            WebOperationContext.Current.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.BadRequest;
            WebOperationContext.Current.OutgoingResponse.StatusDescription = string.Join(" ", errors);
            outputs = new object[0];
            return null;
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            return inner.InvokeBegin(instance, inputs, callback, state);
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
        {
            return inner.InvokeEnd(instance, out outputs, result);
        }

        public bool IsSynchronous
        {
            get { return inner.IsSynchronous; }
        }
    }
}
