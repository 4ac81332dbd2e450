/*
 * Entity Framework entity for one movie row, holding mapped scalar columns, two relationship
 * collections and unmapped state for data binding. Each mapped setter calls its OnXChanging hook,
 * then ReportPropertyChanging so the context records the change. It then stores the value through
 * StructuralObject.SetValidValue, calls ReportPropertyChanged, and finally calls the OnXChanged
 * hook. The unmapped properties only raise PropertyChanged and are not part of what the context
 * saves. UpdateLibraryInformation copies the related LibraryItems into Genres, Writers, Directors
 * and Stars by type. Those four collections are snapshots, so it must be called again whenever
 * LibraryItems changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MusicAssistant.DAL.Constants;

namespace MusicAssistant.DAL
{
    [EdmEntityTypeAttribute(NamespaceName = "MusicAssistantModel", Name = "Movie")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class Movie : EntityObject, IId
    {
        /// <summary>
        /// All four grouping collections are created up front so UpdateLibraryInformation can clear
        /// and fill them without a null check. The setters below can still replace any of them with
        /// null.
        /// </summary>
        public Movie()
        {
            Genres = new ObservableCollection<LibraryItem>();
            Directors = new ObservableCollection<LibraryItem>();
            Writers = new ObservableCollection<LibraryItem>();
            Stars = new ObservableCollection<LibraryItem>();
        }

        #region Extensions

        /// <summary>
        /// Movie genres taken from LibraryItems and filled by UpdateLibraryInformation. Assigning a
        /// new collection raises PropertyChanged so bound views rebind. Adding to the current
        /// collection raises only that collection's own notifications.
        /// </summary>
        public ObservableCollection<LibraryItem> Genres
        {
            get { return _genres; }
            set
            {
                _genres = value;
                OnPropertyChanged("Genres");
            }
        }

        public ObservableCollection<LibraryItem> Directors
        {
            get { return _directors; }
            set
            {
                _directors = value;
                OnPropertyChanged("Directors");
            }
        }

        public ObservableCollection<LibraryItem> Writers
        {
            get { return _writers; }
            set
            {
                _writers = value;
                OnPropertyChanged("Writers");
            }
        }

        /// <summary>
        /// Receives the related items whose type is Actor.
        /// </summary>
        public ObservableCollection<LibraryItem> Stars
        {
            get { return _stars; }
            set
            {
                _stars = value;
                OnPropertyChanged("Stars");
            }
        }

        /// <summary>
        /// Unmapped flag. Like the other extension properties it has no DataMember attribute, so
        /// data contract serialization skips it.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                _isNew = value;
                OnPropertyChanged("IsNew");
            }
        }

        public bool IsStarred
        {
            get { return _isStarred; }
            set
            {
                _isStarred = value;
                OnPropertyChanged("IsStarred");
            }
        }


        /// <summary>
        /// Setting this to true also clears IsInWishList, which raises its own notification before
        /// the Watched notification. Setting it to false leaves the wish-list flag unchanged.
        /// </summary>
        public bool Watched
        {
            get { return _watched; }
            set
            {
                _watched = value;
                if (value)
                {
                    IsInWishList = false;
                }
                OnPropertyChanged("Watched");
            }
        }


        /// <summary>
        /// Apart from direct assignment, only the Watched setter changes this flag. Setting it to
        /// true does not clear Watched.
        /// </summary>
        public bool IsInWishList
        {
            get { return _isInWishList; }
            set
            {
                _isInWishList = value;
                OnPropertyChanged("IsInWishList");
            }
        }

        private int _index;
        /// <summary>
        /// Per-movie lock taken only by UpdateLibraryInformation, so two concurrent refreshes of
        /// the same movie cannot interleave their Clear and Add calls. The property setters do not
        /// take it.
        /// </summary>
        private readonly object LockObject = new object();
        private ObservableCollection<LibraryItem> _genres;
        private ObservableCollection<LibraryItem> _directors;
        private ObservableCollection<LibraryItem> _writers;
        private ObservableCollection<LibraryItem> _stars;
        private bool _isNew;
        private bool _isStarred;
        private bool _watched;
        private bool _isInWishList;

        /// <summary>
        /// Unmapped number kept on the object and reported through PropertyChanged. It is not
        /// stored with the row.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                OnPropertyChanged("Index");
            }
        }

        /// <summary>
        /// Rebuilds the four grouping collections from LibraryItems in a fixed order: genres,
        /// writers, directors, then stars. For example, with two "Actor" items and one "Movie
        /// Genre" item related, Genres ends with one entry and Stars with two, while Writers and
        /// Directors end empty. Items of any other type, such as a music "Genre", go into none of
        /// them.
        /// </summary>
        public void UpdateLibraryInformation()
        {
            lock (LockObject)
            {
                AddLibraryItems(Genres, LibraryItemType.MovieGenre);
                AddLibraryItems(Writers, LibraryItemType.Writer);
                AddLibraryItems(Directors, LibraryItemType.Director);
                AddLibraryItems(Stars, LibraryItemType.Actor);
            }
        }

        /// <summary>
        /// Clearing first makes repeated calls replace the contents instead of appending to them.
        /// The clear and each Add raise separate collection notifications.
        /// </summary>
        private void AddLibraryItems(ObservableCollection<LibraryItem> collection, string libraryItemType)
        {
            collection.Clear();

            // ToList materializes the matches before the loop, so items are added from a fixed
            // list. Type is compared by exact string equality, so "Movie Genre" items never match
            // the music "Genre" value.
            foreach (var item in LibraryItems.Where(l => l.Type == libraryItemType).ToList())
            {
                collection.Add(item);
            }
        }

        #endregion

        #region Factory Method

        /// <summary>
        /// Create a new Movie object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="playCount">Initial value of the PlayCount property.</param>
        public static Movie CreateMovie(int id, int playCount)
        {
            // Sets only Id and PlayCount, the two non-nullable columns, and leaves every other
            // column null.
            var movie = new Movie();
            movie.Id = id;
            movie.PlayCount = playCount;
            return movie;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Unlike the other setters, Id reports only when the value differs, so assigning
                // the current key does nothing. On a new Movie, assigning 0 reports nothing
                // because _Id already starts at 0.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // Id is the entity key (EntityKeyProperty = true). Changing it on an entity
                    // the context already tracks as unchanged or modified throws in the change
                    // tracker.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private Int32 _Id;
        partial void OnIdChanging(Int32 value);
        partial void OnIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                // Nullable string columns report every assignment, even of the current value.
                // Passing true to SetValidValue accepts null, so a column can be cleared.
                OnTitleChanging(value);
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
                OnTitleChanged();
            }
        }
        private String _Title;
        partial void OnTitleChanging(String value);
        partial void OnTitleChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Int32> Year
        {
            get
            {
                return _Year;
            }
            set
            {
                OnYearChanging(value);
                ReportPropertyChanging("Year");
                // For a nullable Int32, SetValidValue stores the value as given, null included.
                _Year = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Year");
                OnYearChanged();
            }
        }
        private Nullable<Int32> _Year;
        partial void OnYearChanging(Nullable<Int32> value);
        partial void OnYearChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String Rated
        {
            get
            {
                return _Rated;
            }
            set
            {
                OnRatedChanging(value);
                ReportPropertyChanging("Rated");
                _Rated = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Rated");
                OnRatedChanged();
            }
        }
        private String _Rated;
        partial void OnRatedChanging(String value);
        partial void OnRatedChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> Released
        {
            get
            {
                return _Released;
            }
            set
            {
                OnReleasedChanging(value);
                ReportPropertyChanging("Released");
                _Released = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Released");
                OnReleasedChanged();
            }
        }
        private Nullable<DateTime> _Released;
        partial void OnReleasedChanging(Nullable<DateTime> value);
        partial void OnReleasedChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String Plot
        {
            get
            {
                return _Plot;
            }
            set
            {
                OnPlotChanging(value);
                ReportPropertyChanging("Plot");
                _Plot = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Plot");
                OnPlotChanged();
            }
        }
        private String _Plot;
        partial void OnPlotChanging(String value);
        partial void OnPlotChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String Poster
        {
            get
            {
                return _Poster;
            }
            set
            {
                OnPosterChanging(value);
                ReportPropertyChanging("Poster");
                _Poster = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Poster");
                OnPosterChanged();
            }
        }
        private String _Poster;
        partial void OnPosterChanging(String value);
        partial void OnPosterChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String Runtime
        {
            get
            {
                return _Runtime;
            }
            set
            {
                OnRuntimeChanging(value);
                ReportPropertyChanging("Runtime");
                _Runtime = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Runtime");
                OnRuntimeChanged();
            }
        }
        private String _Runtime;
        partial void OnRuntimeChanging(String value);
        partial void OnRuntimeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Double> Rating
        {
            get
            {
                return _Rating;
            }
            set
            {
                OnRatingChanging(value);
                ReportPropertyChanging("Rating");
                // Rating and Votes are independent nullable columns, and neither setter checks the
                // other, so either can be null while the other has a value.
                _Rating = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Rating");
                OnRatingChanged();
            }
        }
        private Nullable<Double> _Rating;
        partial void OnRatingChanging(Nullable<Double> value);
        partial void OnRatingChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Int32> Votes
        {
            get
            {
                return _Votes;
            }
            set
            {
                OnVotesChanging(value);
                ReportPropertyChanging("Votes");
                _Votes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Votes");
                OnVotesChanged();
            }
        }
        private Nullable<Int32> _Votes;
        partial void OnVotesChanging(Nullable<Int32> value);
        partial void OnVotesChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String IMDBId
        {
            get
            {
                return _IMDBId;
            }
            set
            {
                OnIMDBIdChanging(value);
                ReportPropertyChanging("IMDBId");
                _IMDBId = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IMDBId");
                OnIMDBIdChanged();
            }
        }
        private String _IMDBId;
        partial void OnIMDBIdChanging(String value);
        partial void OnIMDBIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> CreateDate
        {
            get
            {
                return _CreateDate;
            }
            set
            {
                OnCreateDateChanging(value);
                ReportPropertyChanging("CreateDate");
                // Nothing here fills CreateDate automatically; it stays null unless it is
                // assigned.
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
                OnCreateDateChanged();
            }
        }
        private Nullable<DateTime> _CreateDate;
        partial void OnCreateDateChanging(Nullable<DateTime> value);
        partial void OnCreateDateChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String FullPath
        {
            get
            {
                return _FullPath;
            }
            set
            {
                OnFullPathChanging(value);
                ReportPropertyChanging("FullPath");
                _FullPath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FullPath");
                OnFullPathChanged();
            }
        }
        private String _FullPath;
        partial void OnFullPathChanging(String value);
        partial void OnFullPathChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                OnFileNameChanging(value);
                ReportPropertyChanging("FileName");
                _FileName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileName");
                OnFileNameChanged();
            }
        }
        private String _FileName;
        partial void OnFileNameChanging(String value);
        partial void OnFileNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Decimal> Size
        {
            get
            {
                return _Size;
            }
            set
            {
                OnSizeChanging(value);
                ReportPropertyChanging("Size");
                // Size holds a decimal and SizeText holds a separate string. Neither setter
                // derives one from the other, so both must be assigned to keep them in step.
                _Size = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Size");
                OnSizeChanged();
            }
        }
        private Nullable<Decimal> _Size;
        partial void OnSizeChanging(Nullable<Decimal> value);
        partial void OnSizeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String SizeText
        {
            get
            {
                return _SizeText;
            }
            set
            {
                OnSizeTextChanging(value);
                ReportPropertyChanging("SizeText");
                _SizeText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SizeText");
                OnSizeTextChanged();
            }
        }
        private String _SizeText;
        partial void OnSizeTextChanging(String value);
        partial void OnSizeTextChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Byte[] PosterImage
        {
            get
            {
                // GetValidValue returns a fresh copy of the stored array on each read. Changing
                // the bytes of the returned array does not change the entity, so assign a new
                // array to change it.
                return StructuralObject.GetValidValue(_PosterImage);
            }
            set
            {
                OnPosterImageChanging(value);
                ReportPropertyChanging("PosterImage");
                // The true argument lets a null array through, which clears the image.
                _PosterImage = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PosterImage");
                OnPosterImageChanged();
            }
        }
        private Byte[] _PosterImage;
        partial void OnPosterImageChanging(Byte[] value);
        partial void OnPosterImageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                // Status is a free string. No check here limits it to any set of values.
                _Status = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        private String _Status;
        partial void OnStatusChanging(String value);
        partial void OnStatusChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public Int32 PlayCount
        {
            get
            {
                return _PlayCount;
            }
            set
            {
                OnPlayCountChanging(value);
                ReportPropertyChanging("PlayCount");
                // PlayCount is not nullable, so it defaults to 0 when the parameterless
                // constructor is used, and CreateMovie sets it explicitly.
                _PlayCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlayCount");
                OnPlayCountChanged();
            }
        }
        private Int32 _PlayCount;
        partial void OnPlayCountChanging(Int32 value);
        partial void OnPlayCountChanged();

        #endregion


        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the relationship out of XML and SOAP serialization, while
        /// DataMember keeps it in data contract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "LibraryMovie", "LibraryItem")]
        public EntityCollection<LibraryItem> LibraryItems
        {
            get
            {
                // Returns the collection that the RelationshipManager holds for the LibraryMovie
                // relationship. UpdateLibraryInformation reads the related items through this
                // getter.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LibraryItem>("MusicAssistantModel.LibraryMovie", "LibraryItem");
            }
            set
            {
                // A null assignment is ignored, so the related collection cannot be removed by
                // setting null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LibraryItem>("MusicAssistantModel.LibraryMovie", "LibraryItem", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Movie_ProfileMovie", "ProfileMovie")]
        public EntityCollection<ProfileMovie> ProfileMovies
        {
            get
            {
                // Works the same way as LibraryItems but over the FK_Movie_ProfileMovie
                // relationship. Nothing in this class reads it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ProfileMovie>("MusicAssistantModel.FK_Movie_ProfileMovie", "ProfileMovie");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ProfileMovie>("MusicAssistantModel.FK_Movie_ProfileMovie", "ProfileMovie", value);
                }
            }
        }

        #endregion

    }
}
