namespace Talrovel.SimulationBase.CAPS.Properties
{
	using System.Resources;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.CodeDom.Compiler;
	using System.Globalization;
	using System.Reflection;
	using System.Drawing;
	
	
	/// <summary>
	///   En klass med stöd för att söka efter lokaliserade strängar osv.
	/// </summary>
	[GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCodeAttribute()]
	[CompilerGeneratedAttribute()]
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   Returnerar den cachelagrade ResourceManager-instansen som används av den här klassen.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Talrovel.SimulationBase.CAPS.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Åsidosätter den aktuella trådens CurrentUICulture-egenskap för alla
		///   resursuppslagningar med hjälp av den här starkt skrivna resursklassen.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad sträng som liknar &apos;Attention&apos;.
		/// </summary>
		internal static string Attention {
			get {
				return ResourceManager.GetString("Attention", resourceCulture);
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad sträng med företagsnamnet.
		/// </summary>
		internal static string CompanyName {
			get {
				return ResourceManager.GetString("CompanyName", resourceCulture);
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad sträng som liknar &apos;Do you want to search the pumps over an automatic search (Yes) or over a manual search in CAPS (No)?&apos;.
		/// </summary>
		internal static string ConfigQuestion {
			get {
				return ResourceManager.GetString("ConfigQuestion", resourceCulture);
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad sträng som liknar &apos;Error&apos;.
		/// </summary>
		internal static string Error {
			get {
				return ResourceManager.GetString("Error", resourceCulture);
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad resurs av typen System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap Logo {
			get {
				object obj = ResourceManager.GetObject("Logo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad sträng som liknar &apos;The selected pump is not available in DCS.\n\nDisplay message from CAPS:\nProduct not found or selection not valid (it does not contain any curve).&apos;.
		/// </summary>
		internal static string Message_InvalidPump {
			get {
				return ResourceManager.GetString("Message_InvalidPump", resourceCulture);
			}
		}
		
		/// <summary>
		///   Letar upp en lokaliserad sträng som liknar &apos;Pump selection and calculation from &apos;.
		/// </summary>
		internal static string NAME {
			get {
				return ResourceManager.GetString("NAME", resourceCulture);
			}
		}
	}
}
