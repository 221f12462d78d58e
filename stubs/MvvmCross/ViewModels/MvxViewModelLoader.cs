// Stands in for MvvmCross.ViewModels.IMvxViewModelLoader and its default loader (construction plus lifecycle).
using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Core;
using MvvmCross.Navigation.EventArguments;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);

        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
    }

    /// <summary>
    /// Builds the view model through the container (constructor injection), then runs Init
    /// (from the request's values), ReloadState, Start, Prepare, Prepare(parameter) and starts
    /// Initialize, whose task is kept in InitializeTask.
    /// </summary>
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
            {
                return ReloadViewModel(instanceRequest.ViewModelInstance, request, savedState, navigationArgs);
            }

            var viewModel = Construct(request);
            RunLifecycle(viewModel, request, savedState);
            viewModel.Prepare();
            StartInitialize(viewModel);
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance is IMvxViewModel<TParameter> instance)
            {
                return ReloadViewModel(instance, param, request, savedState, navigationArgs);
            }

            var viewModel = Construct(request);
            RunLifecycle(viewModel, request, savedState);
            viewModel.Prepare();
            if (viewModel is IMvxViewModel<TParameter> withParameter)
            {
                withParameter.Prepare(param);
            }

            StartInitialize(viewModel);
            return viewModel;
        }

        /// <summary>
        /// An instance that already started Initialize is returned unchanged.
        /// </summary>
        public IMvxViewModel ReloadViewModel(IMvxViewModel viewModel, MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (viewModel.InitializeTask != null)
            {
                return viewModel;
            }

            RunLifecycle(viewModel, request, savedState);
            viewModel.Prepare();
            StartInitialize(viewModel);
            return viewModel;
        }

        public IMvxViewModel ReloadViewModel<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (viewModel.InitializeTask != null)
            {
                return viewModel;
            }

            RunLifecycle(viewModel, request, savedState);
            viewModel.Prepare();
            viewModel.Prepare(param);
            StartInitialize(viewModel);
            return viewModel;
        }

        protected virtual IMvxViewModel Construct(MvxViewModelRequest request)
        {
            if (request?.ViewModelType == null)
            {
                throw new ArgumentException("The request names no view model type");
            }

            // An exception thrown while the view model is built escapes unchanged in this stub.
            // MvvmCross wraps it in an MvxException that names the view model type.
            return (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(request.ViewModelType);
        }

        /// <summary>
        /// The navigation arguments never reach this method, so cancelling a navigation through its
        /// Cancel flag does not stop anything in this stub: every step through Initialize still
        /// runs. MvvmCross's loader checks Cancel after each step and stops there.
        /// </summary>
        private static void RunLifecycle(IMvxViewModel viewModel, MvxViewModelRequest request, IMvxBundle savedState)
        {
            var parameters = new MvxBundle(request?.ParameterValues);
            viewModel.Init(parameters);
            CallInitMethods(viewModel, parameters);
            if (savedState != null)
            {
                viewModel.ReloadState(savedState);
            }

            viewModel.Start();
        }

        private static void StartInitialize(IMvxViewModel viewModel)
        {
            viewModel.InitializeTask = MvxNotifyTask.Create(() => viewModel.Initialize());
        }

        /// <summary>
        /// Calls public Init methods whose parameters are filled by name from the request's values.
        /// </summary>
        private static void CallInitMethods(IMvxViewModel viewModel, IMvxBundle parameters)
        {
            var methods = viewModel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == "Init" && m.DeclaringType != typeof(MvxViewModel) && m.GetParameters().Length > 0
                            && !(m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(IMvxBundle)));

            foreach (var method in methods)
            {
                var args = method.GetParameters().Select(p =>
                {
                    if (parameters.Data.TryGetValue(p.Name, out var text) && MvxSimplePropertyDictionaryExtensions.IsSimple(p.ParameterType))
                    {
                        return MvxSimplePropertyDictionaryExtensions.ConvertSimple(text, p.ParameterType);
                    }

                    if (!MvxSimplePropertyDictionaryExtensions.IsSimple(p.ParameterType) && p.ParameterType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        return parameters.Read(p.ParameterType);
                    }

                    return p.HasDefaultValue ? p.DefaultValue : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null);
                }).ToArray();
                method.Invoke(viewModel, args);
            }
        }
    }
}
