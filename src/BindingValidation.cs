namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System;
	using System.Collections.ObjectModel;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Media;

	/// <summary>
	/// This class keeps track of binding errors of the bindings on a control and its children.
	/// </summary>
	public class BindingValidation
	{
		private readonly ObservableCollection<ValidationError> _validationErrorCollection = new ObservableCollection<ValidationError>();

		/// <summary>
		/// Validation is hooked once, at construction, onto the control tree as it exists then.
		/// </summary>
		public BindingValidation(DependencyObject dependencyObject)
		{
			SetBindingValidationOnControl(dependencyObject);
		}

		/// <summary>
		/// Counts the currently active errors; callers can treat zero as valid.
		/// </summary>
		public int ValidationErrorCount => _validationErrorCollection.Count;

		private void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e)
		{
			// Added errors are stored; any other action removes the matching error.
			if (e.Action == ValidationErrorEventAction.Added)
				_validationErrorCollection.Add(e.Error);
			else
				_validationErrorCollection.Remove(e.Error);
		}

		private void SetBindingValidationOnControl(DependencyObject parent)
		{
			Log.Tracer.TraceInformation("BindingValidation.cs-40");
			// Traverse through all the dependency properties of the control and inject binding with exception validation rule and data error validation.
			var enumerator = parent.GetLocalValueEnumerator();
			while (enumerator.MoveNext())
			{
				var localValueEntry = enumerator.Current;
				var binding = BindingOperations.GetBinding(parent, localValueEntry.Property);
				if (binding != null)
				{
					// The original binding is rebuilt with validation turned on, copying path,
					// mode, trigger, format and converter.
					var newBinding = new Binding
					{
						Path = binding.Path,
						UpdateSourceTrigger = binding.UpdateSourceTrigger,
						Mode = binding.Mode,
						ValidatesOnDataErrors = true,
						ValidatesOnExceptions = true,
						StringFormat = binding.StringFormat,
						NotifyOnValidationError = true,
						Converter = binding.Converter,
						ConverterParameter = binding.ConverterParameter
					};

					// Source, RelativeSource and ElementName are copied only when set, because a
					// binding may use only one of them.
					if (binding.Source != null)
					{
						newBinding.Source = binding.Source;
					}

					if (binding.RelativeSource != null)
					{
						newBinding.RelativeSource = binding.RelativeSource;
					}

					if (binding.ElementName != null)
					{
						newBinding.ElementName = binding.ElementName;
					}

					newBinding.UpdateSourceExceptionFilter += BindingExceptionHandler;

					// Inject the binding with exception and data error validation rules.
					BindingOperations.SetBinding(parent, localValueEntry.Property, newBinding);
					// Added once per bound property, so an element with several bindings gets the
					// handler more than once.
					Validation.AddErrorHandler(parent, ValidationErrorEventHandler);
				}
			}

			// Traverse through all children of the parent to inject binding validations.
			var childCount = VisualTreeHelper.GetChildrenCount(parent);
			// Recursion covers the whole visual tree, so it only reaches children that exist when
			// this runs.
			for (var childIndex = 0; childIndex < childCount; childIndex++)
			{
				SetBindingValidationOnControl(VisualTreeHelper.GetChild(parent, childIndex));
			}
		}

		private static object BindingExceptionHandler(object bindingExpression, Exception exception)
		{
			// In case of Unity resolving errors, we're getting a TargetInvocationException
			// and want the error message from the inner exception.
			if (exception is TargetInvocationException)
			{
				Log.Tracer.TraceWarning("BindingValidation.cs-105 " + exception.InnerException?.Message);
				// The returned object becomes the validation error content; it is null if there is
				// no inner exception.
				return exception.InnerException?.Message;
			}
		
			Log.Tracer.TraceWarning("BindingValidation.cs-109 " + exception.Message);
			return exception.Message;
		}
	}
}
