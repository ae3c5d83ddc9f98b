/*
 * Specializes the info control for a module in a given slot. Its presenters come from
 * UPModulePresenter.GetUPModulePresenters for that slot. After the base has bound the vendor,
 * catalog and revision rows, it rebinds the revision row to the module presenter's RevisionProp.
 * UPMPresenter exposes the first UPModulePresenter among the collected presenters to subclasses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using RA.CCW.UI.Framework;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using System.Runtime.InteropServices;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{

	[Designer("System.Windows.Forms.Design.UserControlDocumentDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(IRootDesigner))]
	[DesignerCategory("UPModuleCommon")]
	[Designer(typeof(ControlDesigner))]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[DefaultEvent("Load")]
	
	public class UPModuleCommon : FeatureControlWithInfo
	{
		private IContainer components;

		/// <summary>
		/// Null when there are no presenters or none of them is a UPModulePresenter.
		/// </summary>
		public UPModulePresenter UPMPresenter
		{
			get
			{
				if (base.Presenters != null)
				{
					return base.Presenters.OfType<UPModulePresenter>().FirstOrDefault();
				}
				return null;
			}
		}

		protected int Slot
		{
			get;
			private set;
		}

		/// <summary>
		/// Slot keeps its default of 0 here.
		/// </summary>
		public UPModuleCommon()
		{
			InitializeComponent();
		}

		public UPModuleCommon(int slot)
		{
			InitializeComponent();
			Slot = slot;
		}

		protected override IEnumerable<PresenterBase> GetPresenters()
		{
			List<PresenterBase> presenters = new List<PresenterBase>();
			IEnumerable<UPModulePresenter> upModulePresenters = UPModulePresenter.GetUPModulePresenters(Slot);
			// A null result yields an empty list rather than null.
			if (upModulePresenters != null)
			{
				foreach (PresenterBase item in upModulePresenters)
				{
					presenters.Add(item);
				}
			}
			return presenters;
		}

		protected override void UpdatePresenterInfo()
		{
			base.UpdatePresenterInfo();
			UPModulePresenter presenter = GetPresenter<UPModulePresenter>();
			// The revision row keeps the base binding only for an RTCPresenter on a Micro810 or
			// Micro820 controller. For example, an RTCPresenter on a Micro820 fails the test and
			// is not rebound. Any other presenter type rebinds regardless of controller.
			if (presenter != null && (!(presenter is RTCPresenter) || (!DeviceInfo.Instance.Controller.IsMicro810() && !DeviceInfo.Instance.Controller.IsMicro820())))
			{
				base.revisionMgr.PropDesc = presenter.RevisionProp;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoScroll = false;
			Margin = new System.Windows.Forms.Padding(0);
			Name = "UPModuleCommon";
			Size = new System.Drawing.Size(497, 238);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
