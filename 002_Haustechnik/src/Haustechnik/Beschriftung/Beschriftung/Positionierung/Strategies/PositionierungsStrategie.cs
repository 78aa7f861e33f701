namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.Haustechnik.Beschriftung.Contracts;
    using ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies;
    using Talrovel.Services.Persistence;
    using Unity;
    using Teigha.Geometry;

    /// <summary>
    /// Referenz implementation of <see cref="IPositionierungsStrategie"/>.
    /// Own strategies should inherit from this class and override only the methods they need.
    /// </summary>
    internal partial class PositionierungsStrategie : IPositionierungsStrategie
    {
        protected const double DefaultSearchDistance = 1.5;

        /// <summary>
        /// DefaultStrategy looks up this value; some strategy in the assembly must report it, or
        /// First throws.
        /// </summary>
        public const BeschriftungsPosition DefaultBeschriftungsPosition = BeschriftungsPosition.Unbestimmt;

        private static Lazy<IEnumerable<PositionierungsStrategie>> _AllStrategiesInThisAssembly;

        private BeschriftungsPosition name;

        private string description;

        private CadEntity zuBeschriftendeEntity;

        private BoundingBox zuPositionierendeBox;

        private Point3d aufhängePunkt;
       
        private Point3d preferredPosition;

        private PositionierungsOptionen _options;

        /// <summary>
        /// Initializes static members of the <see cref="PositionierungsStrategie"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PositionierungsStrategie()
        {
            // Lazy defers the reflection scan to the first access of AllStrategiesInThisAssembly.
            _AllStrategiesInThisAssembly = new Lazy<IEnumerable<PositionierungsStrategie>>(GetAllStrategiesInThisAssembly);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionierungsStrategie"/> class.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionierungsStrategie(BeschriftungsPosition name, string description)
        {
            this.name = name;
            this.description = description;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionierungsStrategie"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionierungsStrategie()
        {
        }

        public static IEnumerable<PositionierungsStrategie> AllStrategiesInThisAssembly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Lazy caches the deferred query, not its results. Each enumeration scans the
                // types again and creates fresh instances, so changes made to one returned
                // strategy are not seen on the next access.
                return _AllStrategiesInThisAssembly.Value;
            }
        }

        /// <summary>
        /// Liefert <see cref="BeschriftungsPosition.Unbestimmt"/>
        /// </summary>
        public static PositionierungsStrategie DefaultStrategy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when no strategy has Name == Unbestimmt.
                return AllStrategiesInThisAssembly.First(item => item.Name == DefaultBeschriftungsPosition);
            }
        }

        /// <summary>
        /// Gets or sets the name of the position.
        /// </summary>
        /// <value>
        /// The name of the position.
        /// </value>
        public BeschriftungsPosition Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the position strategy.
        /// </summary>
        /// <value>
        /// The strategy description.
        /// </value>
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.description;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the ZuBeschriftendeEntity.
        /// </summary>
        /// <value>
        /// The ZuBeschriftendeEntity.
        /// </value>
        public CadEntity ZuBeschriftendeEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zuBeschriftendeEntity;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.zuBeschriftendeEntity = value;
            }
        }

        /// <summary>
        /// Gets or sets the ZuPositionierendeBox
        /// </summary>
        /// <value>
        /// The ZuPositionierendeBox.
        /// </value>
        public BoundingBox ZuPositionierendeBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zuPositionierendeBox;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.zuPositionierendeBox = value;
            }
        }

        /// <summary>
        /// Gets or sets the Aufhängepunkt.
        /// </summary>
        /// <value>
        /// The Aufhängepunkt.
        /// </value>
        public Point3d AufhängePunkt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aufhängePunkt;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.aufhängePunkt = value;
            }
        }

        /// <summary>
        /// Gets or sets the PreferredPosition.
        /// </summary>
        /// <value>
        /// The PreferredPosition.
        /// </value>
        public Point3d PreferredPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.preferredPosition;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.preferredPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the PositionierungsOptionen.
        /// </summary>
        /// <value>
        /// The PositionierungsOptionen.
        /// </value>
        public PositionierungsOptionen PositionierungsOptionen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._options;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._options = value;
            }
        }

        /// <summary>
        /// Unity sets this only when the container builds the instance. Instances made with new or
        /// by Activator.CreateInstance leave it unset.
        /// </summary>
        [Unity.Dependency]
        public IApplicationRepository ApplicationRepository
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Liegt ein Punkt an einer verdeckten Stelle (und würde deshalb schlecht zu sehen sein) wird dieser Wert liefern.
        /// Ansonsten soll <c>0</c> geliefert werden
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <param name="anzahlVerdeckterPixel">
        /// The anzahl Verdeckter Pixel.
        /// </param>
        /// <returns>
        /// Höhere Kosten zeigen an, dass eine Position ungünstiger ist.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double KostenFunction(Point3d position, int anzahlVerdeckterPixel)
        {
            // The base cost is the hidden-pixel count itself, so 0 means a free position.
            // PositionierungsService only calls this for positions where that count is 0, so there
            // the base cost is always 0 and the first free position wins.
            return anzahlVerdeckterPixel;
        }

        /// <summary>
        /// Returns an empty rectangle, that can be used to search for other cad entities
        /// </summary>
        /// <returns>
        /// an empty rectangle
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual BoundingBox GetSearchRegion()
        {
            // return an empty rectangle, that can be used to search for other cad entities
            return BoundingBox.Empty;
        }

        /// <summary>
        /// Returns all points I wanna check to see, if there are other entities in its neighbourhood
        /// </summary>
        /// <returns>a list of points, those entities should not be hidden by other entities</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IEnumerable<Point3d> GetZuPrüfendePositionen()
        {
            // I generate some points on the rectangle's sizes
            for (int i = 0; i < 7; i++) 
            {
                // The step is 15 % of the box's greatest diameter, at least 0.03. A diameter of 2
                // gives 0.3, so offsets run 0 to 1.8. A diameter of 0.1 gives 0.015, which is
                // raised to 0.03. PositionierungsService.SchrittWeite uses the same rule.
                var vergroesserung = this.ZuPositionierendeBox.Greatdiameter() * 0.15;

                vergroesserung = vergroesserung < 0.03 ? 0.03 : vergroesserung;

                // Walks outward from the corners: +X and +Y from HighPoint, -X and -Y from
                // LowPoint. For i = 0 each corner is yielded twice, so the 28 points include
                // duplicates.
                yield return this.ZuPositionierendeBox.HighPoint + new Vector3d(i * vergroesserung, 0, 0);
                yield return this.ZuPositionierendeBox.HighPoint + new Vector3d(0, i * vergroesserung, 0);

                yield return this.ZuPositionierendeBox.LowPoint - new Vector3d(i * vergroesserung, 0, 0);
                yield return this.ZuPositionierendeBox.LowPoint - new Vector3d(0, i * vergroesserung, 0);
            }
        }

        /// <summary>
        /// Get the other entity and position infos
        /// The search region were I may want to get the other cad entities can be defined by the <see cref="GetSearchRegion"/> method
        /// </summary>
        /// <param name="zuBeschriftendeEntity">
        /// The CAD entity to be labelled.
        /// </param>
        /// <param name="aufhängePunkt">
        /// The Aufhängepunkt.
        /// </param>
        /// <param name="beschriftungsSymbolBox">
        /// The bounding rect, which is the area of the own symbol
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareDataFor(CadEntity zuBeschriftendeEntity, Point3d aufhängePunkt, BoundingBox beschriftungsSymbolBox)
        {
            // GetPreferredPosition and GetZuPrüfendePositionen read the box stored here, so this
            // must run first.
            this.ZuBeschriftendeEntity = zuBeschriftendeEntity;
            this.ZuPositionierendeBox = beschriftungsSymbolBox;
            this.AufhängePunkt = aufhängePunkt;
        }

        /// <summary>
        /// generate the prefered position, based on the given parameters for <see cref="PrepareDataFor"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetPreferredPosition()
        {
            // The service treats a position as the box centre, so the preferred position leaves
            // the box where PrepareDataFor put it.
            this.PreferredPosition = this.ZuPositionierendeBox.Center;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<PositionierungsStrategie> GetAllStrategiesInThisAssembly()
        {
            // Every type assignable to this class is instantiated, this class included. Each must
            // be concrete with a parameterless constructor, or Activator throws during
            // enumeration.
            return Assembly.GetAssembly(typeof(PositionierungsStrategie))
                           .GetTypes()
                           .Where(item => typeof(PositionierungsStrategie).IsAssignableFrom(item))
                           .Select(item => (PositionierungsStrategie)Activator.CreateInstance(item));
        }
    }
}
