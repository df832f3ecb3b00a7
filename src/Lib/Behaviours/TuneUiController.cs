/*
 * Base for UI controllers that wrap a VisualElement root. The constructor rejects a null root and
 * binds the template's locale. Child controllers are kept in a list, so RenderData, RefreshLocale
 * and Dispose pass down to them. Button click handlers registered through AddButtonCallback are
 * recorded so they can all be detached later. Adding a child renders it at once, and removing one
 * disposes it and, if asked, detaches its element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ;
using IZ.Core.Contexts;
using Lib.UI;
using UnityEngine.UIElements;

namespace Lib.Behaviours
{
	public abstract class TuneUiController<T> : TuneUiControllerBase 
		where T : VisualElement
	{
		public T Root { get; }
		public override VisualElement RootElement => Root;

		protected readonly List<TuneUiControllerBase> _controllers = new();

		protected List<TC> GetControllers<TC>() where TC : TuneUiControllerBase
		{
			return _controllers.Where(c => c is TC).Cast<TC>().ToList();
		}

		protected TE Q<TE>(string? name = null, string? className = null) where TE : VisualElement
		{
			// Queries within this controller's Root only, passing the context along to TuneQuery.
			return Root.TuneQuery<TE>(Context, name, className);
		}

		protected VisualElement Q(string? name = null, string? className = null)
		{
			return Q<VisualElement>(name, className);
		}

		#region Data

		public override void RenderData()
		{
			foreach (var controller in _controllers)
				controller.RenderData();
		}

		protected override void RefreshLocaleChildren()
		{
			// Loops over a copy so a child that changes the controller list while refreshing
			// doesn't break the loop.
			foreach (var controller in _controllers.ToList())
				controller.RefreshLocale();
		}
		
		#endregion
		#region Child management (no component types — UI only)

		protected TC? GetController<TC>() where TC : TuneUiControllerBase
		{
			// Returns the first child of that type; if there are several of the same type, the
			// others are never returned.
			return _controllers.FirstOrDefault(c => c is TC) as TC;
		}

		/// <summary>
		/// Gets or creates a child controller.
		/// App code lives in factories; UI lib does not know those types.
		/// </summary>
		protected TC EnsureController<TC>(Func<TC> factory) where TC : TuneUiControllerBase
		{
			// A controller of that type that already exists is reused, and the factory is not
			// called.
			var existing = GetController<TC>();
			if (existing != null)
				return existing;

			var created = factory.Invoke();
			AddController(created);
			return created;
		}

		protected TC AddController<TC>(TC controller) where TC : TuneUiControllerBase
		{
			_controllers.Add(controller);
			// New children render straight away, so callers get a filled-in controller back.
			controller.RenderData();
			return controller;
		}

		protected TC AddControllerToView<TC>(TC controller, VisualElement? view = null)
			where TC : TuneUiControllerBase
		{
			AddController(controller);
			(view ?? Root).Add(controller.RootElement);
			return controller;
		}

		protected List<TC> RemoveAllControllers<TC>(bool removeFromHierarchy = false)
			where TC : TuneUiControllerBase
		{
			// Takes a list first, because RemoveController changes _controllers.
			var found = _controllers.Where(c => c is TC).Cast<TC>().ToList();
			foreach (var c in found)
				RemoveController(c, removeFromHierarchy);
			return found;
		}

		protected TC? RemoveController<TC>(TC? controller, bool removeFromHierarchy = false)
			where TC : TuneUiControllerBase
		{
			if (controller == null)
				return null;

			_controllers.Remove(controller);
			if (removeFromHierarchy)
				controller.RootElement.RemoveFromHierarchy();
			controller.Dispose();
			// Returns null whether or not a controller was given.
			return null;
		}
		#endregion

		#region Button Callbacks

		readonly Dictionary<Button, Action> _buttonClickHandlers = new();

		protected TuneUiController(IZContext context, T root) : base(context)
		{
			Root = root ?? throw new ArgumentException($"NULL Root on {GetType()}");
			ZContexts.Debug(Log, "[UI] creating {type}", GetType().Name);
			BindTemplateLocale(Root);
		}

		public override void Dispose()
		{
			// Children are disposed before the list is cleared and before this controller's own
			// callbacks are removed.
			foreach (var c in _controllers.ToList()) c.Dispose();
			_controllers.Clear();
			ClearButtonCallbacks();
			base.Dispose();
		}

		protected virtual void ClearButtonCallbacks()
		{
			// Clears the dictionary before unhooking, using a copy of its pairs.
			var pairs = _buttonClickHandlers.ToList();
			_buttonClickHandlers.Clear();
			foreach (var kvp in pairs)
				kvp.Key.clicked -= kvp.Value;
		}

		protected void AddButtonCallback(Button btn, Action callback)
		{
			btn.clicked += callback;
			// Dictionary.Add throws ArgumentException if the same button is registered twice
			// without a ClearButtonCallbacks in between.
			_buttonClickHandlers.Add(btn, callback);
		}
		
		#endregion
	}

	/// <summary>
	/// Non-generic variant bound to a plain VisualElement root; RenderData passes data to its children.
	/// </summary>
	public abstract class TuneUiController : TuneUiController<VisualElement>
	{
		protected TuneUiController(IZContext context, VisualElement root) : base(context, root)
		{
		}

		public override void RenderData()
		{
			base.RenderData();
		}
	}
}
