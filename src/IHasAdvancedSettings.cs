/*
 * Lets a caller ask an implementer for a CCWUserControl holding advanced settings and subscribe to
 * AdvancedSettingsUIChanged.
 */
using System;
using RA.CCW.UI.Framework;
using Res = RA.CCW.Micro800.Globalization.PresentationAndUIRes;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public interface IHasAdvancedSettings
    {
        CCWUserControl GetAdvancedSettingsUI();

        event EventHandler AdvancedSettingsUIChanged;
    }
}
