using System;
using System.Windows;
using System.Windows.Markup;

namespace ZalroZo.UI.WPF.MarkupExtensions
{
    /// <summary>
    /// Klasse zur Auflösung von Services  (xaml).
    /// </summary>
    public class ServiceResolver : MarkupExtension
    {
		#region Member
		
		private Type _serviceType;

		#endregion

		#region Properties

		/// <summary>
		/// Service zu verwendenden Klassentyp.
		/// </summary>
		public Type ServiceType
		{
			get { return _serviceType; }
			set { _serviceType = value; }
		}

		#endregion

		#region Methods

		/// <summary>
        /// überschriebenes Interface.
        /// </summary>
		/// <param name="serviceProvider">Parameter des Providers.</param>
		/// <returns>Provider-Objkt.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Resolved from ServicesStore each time the markup is loaded. The serviceProvider
            // argument from XAML is not used.
            return ServicesStore.ServiceProvider.Resolve(this.ServiceType);
        }

        #endregion Methods

    } // MarkupExtension

} // ZalroZo.UI.WPF.MarkupExtensions
