using WeifenLuo.WinFormsUI.Docking;

namespace VGX_LOADER
{
    /// <summary>
    /// The dock panel's theme: the panel's own default look, taken over as a theme of its own,
    /// since the dock panel shows no content while it holds its internal default theme.
    /// </summary>
    internal class LoaderDockTheme : ThemeBase
    {
        public LoaderDockTheme(ThemeBase source)
        {
            Skin = source.Skin;
            ColorPalette = source.ColorPalette;
            ImageService = source.ImageService;
            PaintingService = source.PaintingService;
            Extender.AutoHideStripFactory = source.Extender.AutoHideStripFactory;
            Extender.AutoHideWindowFactory = source.Extender.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = source.Extender.DockIndicatorFactory;
            Extender.DockOutlineFactory = source.Extender.DockOutlineFactory;
            Extender.DockPaneCaptionFactory = source.Extender.DockPaneCaptionFactory;
            Extender.DockPaneFactory = source.Extender.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = source.Extender.DockPaneSplitterControlFactory;
            Extender.DockPaneStripFactory = source.Extender.DockPaneStripFactory;
            Extender.DockWindowFactory = source.Extender.DockWindowFactory;
            Extender.FloatWindowFactory = source.Extender.FloatWindowFactory;
            Extender.PaneIndicatorFactory = source.Extender.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = source.Extender.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = source.Extender.WindowSplitterControlFactory;
        }
    }
}
