/*
 * Supplies the abstract base for 2D bar models, which combines a positive and a negative section
 * into the offsets and stacked drawing orders used when bars are laid out. Subclasses provide the
 * section objects and the other Actual* flags. The combined offsets take the larger matching
 * offset of whichever sections are non-null, so a missing section adds nothing and no result is
 * below zero. PredefinedBar2DModel holds two fixed sections given to its constructor and always
 * reports that it loads from resources.
 */
namespace DevExpress.Wpf.Charts {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows;
	using DevExpress.Wpf.Charts.Native;

	public abstract class Bar2DModel : ChartElement {
		internal const Bar2DDrawingOrder DefaultDrawingOrder = Bar2DDrawingOrder.PositiveThenNegative;
		public static IEnumerable<Bar2DKind> GetPredefinedKinds() {
			return Bar2DKindList.Instance;
		}
		/// <summary>
		/// Defaults to true, and any change runs ChartElementHelper.UpdateWithClearDiagramCache
		/// through the property metadata.
		/// </summary>
		public static readonly DependencyProperty OverlapStackedBarsProperty = DependencyProperty.Register("OverlapStackedBars", typeof(bool), typeof(Bar2DModel),
			new FrameworkPropertyMetadata(true, new PropertyChangedCallback(ChartElementHelper.UpdateWithClearDiagramCache)));
		[
		Description("Returns the name of the model represented by the Bar2DModel.")
		]
		public abstract string ModelName { get; }
		/// <summary>
		/// With no positive section, the order falls back to FromZeroToValue.
		/// </summary>
		internal Bar2DStackedDrawingOrder PositiveStackedDrawingOrder {
			get { return ActualPositiveSection == null ? Bar2DStackedDrawingOrder.FromZeroToValue : ActualPositiveSection.ActualStackedDrawingOrder; }
		}
		/// <summary>
		/// With no negative section, the positive order is reused, so with neither section both
		/// orders are FromZeroToValue.
		/// </summary>
		internal Bar2DStackedDrawingOrder NegativeStackedDrawingOrder {
			get { return ActualNegativeSection == null ? PositiveStackedDrawingOrder : ActualNegativeSection.ActualStackedDrawingOrder; }
		}
		/// <summary>
		/// Pairs the negative section's bottom offset with the positive section's top offset; for
		/// example, a negative bottom offset of 18 and a positive top offset of 9 give 18.
		/// </summary>
		internal double DomainTopOffset {
			get {
				double result = 0d;
				if(ActualNegativeSection != null)
					result = Math.Max(ActualNegativeSection.ActualBottomOffset, result);
				if(ActualPositiveSection != null)
					result = Math.Max(ActualPositiveSection.ActualTopOffset, result);
				return result;
			}
		}
		/// <summary>
		/// Mirrors DomainTopOffset: the negative section's top offset is paired with the positive
		/// section's bottom offset.
		/// </summary>
		internal double DomainBottomOffset {
			get {
				double result = 0d;
				if(ActualNegativeSection != null)
					result = Math.Max(ActualNegativeSection.ActualTopOffset, result);
				if(ActualPositiveSection != null)
					result = Math.Max(ActualPositiveSection.ActualBottomOffset, result);
				return result;
			}
		}
		/// <summary>
		/// Unlike the domain offsets, this compares the bottom offsets of both sections.
		/// </summary>
		internal double BottomOffset {
			get {
				double result = 0d;
				if(ActualNegativeSection != null)
					result = Math.Max(ActualNegativeSection.ActualBottomOffset, result);
				if(ActualPositiveSection != null)
					result = Math.Max(ActualPositiveSection.ActualBottomOffset, result);
				return result;
			}
		}
		internal double MirrorOffset {
			get {
				double result = 0d;
				if(ActualNegativeSection != null)
					result = Math.Max(ActualNegativeSection.ActualMirrorOffset, result);
				if(ActualPositiveSection != null)
					result = Math.Max(ActualPositiveSection.ActualMirrorOffset, result);
				return result;
			}
		}
		protected internal abstract bool ActualClipBarForSmallValue { get; }
		protected internal abstract bool ActualInFrontOfAxes { get; }
		protected internal abstract bool ActualLoadFromResources { get; }
		protected internal abstract Bar2DSection ActualPositiveSection { get; }
		protected internal abstract Bar2DSection ActualNegativeSection { get; }
		protected internal abstract Bar2DDrawingOrder ActualDrawingOrder { get; }
		[
		Description("Gets or sets a value indicating whether it is necessary to overlap neighboring data points of a Stacked Bar series.")
		]
		public bool OverlapStackedBars {
			get { return (bool)GetValue(OverlapStackedBarsProperty); }
			set { SetValue(OverlapStackedBarsProperty, value); }
		}
	}
	/// <summary>
	/// Keeps the two sections passed by the subclass for its whole life and hands them back
	/// unchanged as the actual positive and negative sections.
	/// </summary>
	public abstract class PredefinedBar2DModel : Bar2DModel {
		readonly PredefinedBar2DSection positiveSection;
		readonly PredefinedBar2DSection negativeSection;
		protected internal override bool ActualLoadFromResources { get { return true; } }
		protected internal override Bar2DSection ActualPositiveSection { get { return positiveSection; } }
		protected internal override Bar2DSection ActualNegativeSection { get { return negativeSection; } }
		public PredefinedBar2DModel(PredefinedBar2DSection positiveSection, PredefinedBar2DSection negativeSection) {
			this.positiveSection = positiveSection;
			this.negativeSection = negativeSection;
		}
	}
}
