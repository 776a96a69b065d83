using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
	/// <summary>The settings tab for one DNR dashboard.
	/// Two parts:
	///   1. Reinstall - (re)imports this dashboard from the plugin.
	///   2. The idle screen - the controls for the dashboard's idle overlay: custom
	///      logo, driver-name lines... handled by IdleStylePanel, shared by every dashboard.</summary>
	public abstract class DnrDashPanel : INotifyPropertyChanged
	{
		protected readonly ValmeNiaPlugin _plugin;

		/// <summary>The dashboard this tab belongs to - its idle settings.</summary>
		protected abstract IDnrIdleSettings IdleSettings { get; }

		/// <summary>The idle screens this dashboard actually has.</summary>
		public abstract IReadOnlyList<ImageChoice> IdleScreenChoices { get; }

		/// <summary>The car-area choices this dashboard actually has.</summary>
		public abstract IReadOnlyList<ImageChoice> IdleCarChoices { get; }

		/// <summary>Text under the reinstall button: progress, "installed", or the
		/// reason it failed. Empty until clicked.</summary>
		public string InstallMessage { get; private set; } = "";

		public string DashboardName { get; }

		/// <summary>The idle colour controls, shared by every dashboard.</summary>
		public IdleStylePanel Idle { get; }

		/// <summary>Whether this dashboard is installed in SimHub.</summary>
		public bool DashboardInstalled { get { return BundledDashboards.IsInstalled(DashboardName); } }

		/// <summary>
		/// Called on the UI thread from the dispatcher once the install has finished.
		/// </summary>
		internal void ReportInstall(bool ok, string error)
		{
			InstallMessage = ok ? Loc.Current.F("EnInstalledName", DashboardName) : Loc.Current.F("DnrInstallFailed", error);
			Changed("InstallMessage");
			// DashboardInstalled has no backing field; it asks BundledDashboards each time, so
			// bindings must be told to read it again after an install.
			Changed("DashboardInstalled");
		}

		/// <summary>The colour choices for the idle-screen colour dropdowns.</summary>
		public IReadOnlyList<ColourChoice> Colours { get { return IdleStylePanel.Palette; } }

		/// <summary>The factory brand logos the car area can show - shared by every dashboard.</summary>
		public IReadOnlyList<ImageChoice> BrandLogoChoices { get { return DnrChoices.BrandLogos; } }

		public bool HasIdleExtras { get { return true; } }

		/// <summary>Which idle screen the dashboard shows.</summary>
		public int IdleScreen
		{
			get { return IdleSettings.IdleScreen; }
			set { IdleSettings.IdleScreen = value; Save(); }
		}

		/// <summary>What the car area of the idle screen shows.</summary>
		public int IdleCarType
		{
			get { return IdleSettings.IdleCarType; }
			set { IdleSettings.IdleCarType = value; Save(); }
		}

		/// <summary>Whether the idle-screen logo is animated.</summary>
		public bool Animated
		{
			get { return IdleSettings.Animated; }
			set { IdleSettings.Animated = value; Save(); }
		}

		/// <summary>The logo file on the idle screen - empty = the dashboard's own.
		/// What the Browse button picks.</summary>
		public string CustomImagePath { get { return IdleSettings.CustomImagePath; } }

		/// <summary>The current picture, for the thumbnail next to the path box.</summary>
		public ImageSource CustomImage { get { return IdleStylePanel.LoadImage(IdleSettings.CustomImagePath); } }

		/// <summary>Size of the custom logo on the idle screen.</summary>
		public int CustomImageSize
		{
			get { return IdleSettings.CustomImageSize; }
			set { IdleSettings.CustomImageSize = value; Save(); }
		}

		/// <summary>Width of the logo preview: three times the logo size.</summary>
		public double CustomImagePreviewWidth { get { return 3d * IdleSettings.CustomImageSize; } }

		/// <summary>Drives the preview panels' visibility.</summary>
		public bool ShowDriverPreview { get { return IdleSettings.IdleScreen == 1; } }
		/// <summary>
		/// IdleScreen 1 shows the driver preview, 2 the logo preview, and any other value shows
		/// neither.
		/// </summary>
		public bool ShowLogoPreview   { get { return IdleSettings.IdleScreen == 2; } }

		/// <summary>The driver name on the idle screens, trimmed and upper-cased.</summary>
		public string DriverName
		{
			get { return IdleSettings.DriverName; }
			// Null is stored as an empty string; " ab 12 " becomes "AB 12".
			set { IdleSettings.DriverName = (value ?? "").Trim().ToUpperInvariant(); Save(); }
		}

		/// <summary>The driver number on the idle screens, trimmed.</summary>
		public string DriverNumber
		{
			get { return IdleSettings.DriverNumber; }
			set { IdleSettings.DriverNumber = (value ?? "").Trim(); Save(); }
		}

		/// <summary>Whether to SHOW the name / number.</summary>
		public bool ShowDriverName
		{
			get { return IdleSettings.ShowDriverName; }
			set { IdleSettings.ShowDriverName = value; Save(); }
		}

		public bool ShowDriverNumber
		{
			get { return IdleSettings.ShowDriverNumber; }
			set { IdleSettings.ShowDriverNumber = value; Save(); }
		}

		/// <summary>Every country in the dropdown, in order (DriverCountries.All).</summary>
		public IReadOnlyList<DriverCountry> Countries { get { return DriverCountries.All; } }

		/// <summary>The selected country - the driver's nationality.</summary>
		public int DriverFlag
		{
			get { return IdleSettings.DriverFlag; }
			set { IdleSettings.DriverFlag = value; Save(); }
		}

		/// <summary>The flag of the selected country (DriverCountries.FlagFor).</summary>
		public ImageSource DriverFlagImage
		{
			// "Normalize" first: the saved value reaches Countries[] raw, and an
			// out-of-range one would throw here.
			get { return DriverCountries.FlagFor(DriverCountries.All[DriverCountries.Normalize(IdleSettings.DriverFlag)].Code); }
		}

		/// <summary>Whether to SHOW that flag.</summary>
		public bool ShowDriverFlag
		{
			get { return IdleSettings.ShowDriverFlag; }
			set { IdleSettings.ShowDriverFlag = value; Save(); }
		}

		/// <summary>Reinstalls this dashboard and reports the result.</summary>
		public ICommand ReinstallCommand { get; }

		// The idle picture controls: a Browse dialog that picks a local image, stored per
		// dashboard (CustomImagePath).
		public ICommand BrowseLogoCommand { get; }

		public ICommand ClearLogoCommand { get; }

		protected DnrDashPanel(ValmeNiaPlugin plugin, string dashboardName)
		{
			_plugin = plugin;
			DashboardName = dashboardName;
			// Passed as lambdas so IdleSettings is read only when the idle panel needs it, not
			// while this base constructor runs.
			Idle = new IdleStylePanel(() => IdleSettings.Idle, () => _plugin.SaveSettings(),
				true);
			ReinstallCommand = new ValmeNiaPlugin.DelegateCommand(delegate
			{
				// Set and announced before the work starts, so "installing" shows while
				// EnsureInstalled runs.
				InstallMessage = Loc.Current.T("DnrInstalling"); Changed("InstallMessage");
				// The install runs on a worker thread so the tab stays responsive; its result
				// comes back through the dispatcher because ReportInstall raises PropertyChanged
				// and the tabs are refreshed on the UI thread.
				System.Threading.Tasks.Task.Run(delegate
				{
					string error;
					bool ok = BundledDashboards.EnsureInstalled(true, out error);
					// With no current WPF Application, the result is not reported and the tabs are
					// not refreshed.
					System.Windows.Application.Current?.Dispatcher.BeginInvoke((System.Action)(delegate
					{
						ReportInstall(ok, error);
						_plugin.RefreshVocoreTabs();
					}));
				});
			});
			BrowseLogoCommand = new ValmeNiaPlugin.DelegateCommand(delegate
			{
				string picked = IdleStylePanel.PickImage(Loc.Current.T("IdlePickLogo"));
				// A null pick leaves the stored path and the settings file untouched.
				if (picked != null)
				{
					IdleSettings.CustomImagePath = picked;
					Save();
				}
			});
			ClearLogoCommand = new ValmeNiaPlugin.DelegateCommand(delegate
			{
				// Empty means the dashboard's own logo; saving refreshes CustomImage so the
				// thumbnail follows.
				IdleSettings.CustomImagePath = "";
				Save();
			});
			// Localized texts such as InstallMessage's neighbours are rebound when the language
			// changes.
			Loc.LanguageChanged += () => Refresh();
		}

		/// <summary>
		/// Every setter goes through here, so each edit is saved at once.
		/// </summary>
		protected void Save()
		{
			// Keep the idle settings inside their ranges before they're saved.
			IdleSettings.Normalize();
			_plugin.SaveSettings();
			// Refresh after Normalize, so the controls show the stored value rather than the one
			// typed when they differ.
			Refresh();
		}

		/// <summary>Re-reads everything the idle-screen controls show.</summary>
		public virtual void Refresh()
		{
			// An empty property name tells WPF that every property changed, so all bindings on
			// this tab are read again.
			Changed(string.Empty);
			Idle.Refresh();
		}

		protected void Changed(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
