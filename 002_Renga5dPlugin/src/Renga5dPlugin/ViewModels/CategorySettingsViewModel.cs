using System;
using System.Collections.Generic;
using Gektor.CommonUI.Mvvm;

namespace Renga5dPlugin.ViewModels
{
	/// <summary>
	/// вьюмодель настроек для категории элемента
	/// </summary>
	public class CategorySettingsViewModel : ObservableObject
	{
		private bool _sel;

		/// <summary>
		/// Выбрана ли категория
		/// </summary>
		public bool Sel
		{
			get => _sel;
			// Set raises a change notification only when the value actually differs.
			set => Set(ref _sel, value);
		}

		/// <summary>
        /// Идентификатор категории
        /// </summary>
		public Guid Id { get; }

		/// <summary>
		/// Наименование категории
		/// </summary>
		public string Name { get; }
		
		/// <summary>
		/// Список настраиваемых параметров для категории
		/// </summary>
		public List<ParameterSettingsViewModel> CategoryParameters { get; }

		/// <summary>
		/// конструктор
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="categoryParameters"></param>
		/// <param name="sel"></param>
		public CategorySettingsViewModel(Guid id, string name, List<ParameterSettingsViewModel> categoryParameters,
			bool sel = true)
		{
			Id = id;
			Name = name;
			CategoryParameters = categoryParameters;
			// Assigning the field skips the change notification, which no one can observe during
			// construction.
			_sel = sel;
		}
	}
}
