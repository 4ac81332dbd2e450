using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MusicAssistant.DAL
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="LibraryItem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class LibraryItem : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new LibraryItem object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isExpanded">Initial value of the IsExpanded property.</param>
        /// <param name="isSelected">Initial value of the IsSelected property.</param>
        public static LibraryItem CreateLibraryItem(global::System.String id, global::System.Boolean isExpanded, global::System.Boolean isSelected)
        {
            LibraryItem libraryItem = new LibraryItem();
            libraryItem.Id = id;
            libraryItem.IsExpanded = isExpanded;
            libraryItem.IsSelected = isSelected;
            return libraryItem;
        }
        #endregion
        #region Primitive Properties
        
        private global::System.String _Id;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Id");
                }
            }
        }
        
        private global::System.String _Title;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
            }
        }
        
        private global::System.String _Type;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
            }
        }
        
        private global::System.Boolean _IsExpanded;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                ReportPropertyChanging("IsExpanded");
                _IsExpanded = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsExpanded");
            }
        }
        
        private global::System.Boolean _IsSelected;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                ReportPropertyChanging("IsSelected");
                _IsSelected = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSelected");
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "LibraryMusic", "Music")]
        public EntityCollection<Music> Musics
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Music>("MusicAssistantModel.LibraryMusic", "Music");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Music>("MusicAssistantModel.LibraryMusic", "Music", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "ParentChild", "LibraryItem1")]
        public EntityCollection<LibraryItem> Children
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LibraryItem>("MusicAssistantModel.ParentChild", "LibraryItem1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LibraryItem>("MusicAssistantModel.ParentChild", "LibraryItem1", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "ParentChild", "LibraryItem")]
        public EntityCollection<LibraryItem> Parents
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LibraryItem>("MusicAssistantModel.ParentChild", "LibraryItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LibraryItem>("MusicAssistantModel.ParentChild", "LibraryItem", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "LibraryMovie", "Movie")]
        public EntityCollection<Movie> Movies
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Movie>("MusicAssistantModel.LibraryMovie", "Movie");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Movie>("MusicAssistantModel.LibraryMovie", "Movie", value);
                }
            }
        }

        #endregion
        public IEnumerable<Music> GetAllMusic()
        {
            var musics = new List<Music>();
            AddMusicsRecursively(musics, this);
            return musics;
        }
        private static void AddMusicsRecursively(ICollection<Music> musics, LibraryItem libraryItem)
        {
            foreach (Music item in libraryItem.Musics)
            {
                if (!musics.Contains(item))
                    musics.Add(item);
            }
            foreach (LibraryItem child in libraryItem.Children)
            {
                AddMusicsRecursively(musics, child);
            }
        }

        public IEnumerable<Movie> GetAllMovies()
        {
            var movies = new List<Movie>();
            AddMovieRecursively(movies, this);
            return movies;
        }

        private static void AddMovieRecursively(ICollection<Movie> movies, LibraryItem libraryItem)
        {
            foreach (Movie item in libraryItem.Movies)
            {
                if (!movies.Contains(item))
                    movies.Add(item);
            }
            foreach (LibraryItem child in libraryItem.Children)
            {
                AddMovieRecursively(movies, child);
            }
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="Music")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Music : EntityObject, IId
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Music object.
        /// </summary>
        /// <param name="fileName">Initial value of the FileName property.</param>
        /// <param name="fullPath">Initial value of the FullPath property.</param>
        /// <param name="score">Initial value of the Score property.</param>
        /// <param name="id">Initial value of the Id property.</param>
        public static Music CreateMusic(global::System.String fileName, global::System.String fullPath, global::System.Decimal score, global::System.Int32 id)
        {
            Music music = new Music();
            music.FileName = fileName;
            music.FullPath = fullPath;
            music.Score = score;
            music.Id = id;
            return music;
        }
        #endregion
        #region Primitive Properties
        
        private global::System.String _FileName;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                ReportPropertyChanging("FileName");
                _FileName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileName");
            }
        }
        
        private global::System.String _FullPath;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FullPath
        {
            get
            {
                return _FullPath;
            }
            set
            {
                ReportPropertyChanging("FullPath");
                _FullPath = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FullPath");
            }
        }
        
        private global::System.String _Title;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
            }
        }
        
        private global::System.String _Artist;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Artist
        {
            get
            {
                return _Artist;
            }
            set
            {
                ReportPropertyChanging("Artist");
                _Artist = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Artist");
            }
        }
        
        private global::System.String _Album;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Album
        {
            get
            {
                return _Album;
            }
            set
            {
                ReportPropertyChanging("Album");
                _Album = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Album");
            }
        }
        
        private global::System.String _Genre;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Genre
        {
            get
            {
                return _Genre;
            }
            set
            {
                ReportPropertyChanging("Genre");
                _Genre = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Genre");
            }
        }
        
        private global::System.String _Composer;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Composer
        {
            get
            {
                return _Composer;
            }
            set
            {
                ReportPropertyChanging("Composer");
                _Composer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Composer");
            }
        }
        
        private Nullable<global::System.Decimal> _Size;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> Size
        {
            get
            {
                return _Size;
            }
            set
            {
                ReportPropertyChanging("Size");
                _Size = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Size");
            }
        }
        
        private global::System.String _SizeText;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SizeText
        {
            get
            {
                return _SizeText;
            }
            set
            {
                ReportPropertyChanging("SizeText");
                _SizeText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SizeText");
            }
        }
        
        private Nullable<global::System.Decimal> _Time;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> Time
        {
            get
            {
                return _Time;
            }
            set
            {
                ReportPropertyChanging("Time");
                _Time = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Time");
            }
        }
        
        private global::System.String _TimeText;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TimeText
        {
            get
            {
                return _TimeText;
            }
            set
            {
                ReportPropertyChanging("TimeText");
                _TimeText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TimeText");
            }
        }
        
        private global::System.Decimal _Score;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Score
        {
            get
            {
                return _Score;
            }
            set
            {
                ReportPropertyChanging("Score");
                _Score = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score");
            }
        }
        
        private global::System.Int32 _Id;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Music_ProfileMusic", "ProfileMusic")]
        public EntityCollection<ProfileMusic> ProfileMusics
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ProfileMusic>("MusicAssistantModel.FK_Music_ProfileMusic", "ProfileMusic");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ProfileMusic>("MusicAssistantModel.FK_Music_ProfileMusic", "ProfileMusic", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "LibraryMusic", "LibraryItem")]
        public EntityCollection<LibraryItem> LibraryItems
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LibraryItem>("MusicAssistantModel.LibraryMusic", "LibraryItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LibraryItem>("MusicAssistantModel.LibraryMusic", "LibraryItem", value);
                }
            }
        }

        #endregion
        #region method

        private double _probability=0.0;
        public double Probability
        {
            get { return _probability; }
            set
            {
                _probability = value; OnPropertyChanged("Probability");
            }
        }
        private double _cumulativeProbability=0.0;
        public double CumulativeProbability
        {
            get { return _cumulativeProbability; }
            set
            {
                _cumulativeProbability = value; OnPropertyChanged("CumulativeProbability");
            }
        }
        private int _index;
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value; OnPropertyChanged("Index");
            }
        }

        private string _status;
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value; OnPropertyChanged("Status");
            }
        }

        private double _totalScore;
        public double TotalScore
        {
            get { return _totalScore; }
            set
            {
                _totalScore = value; OnPropertyChanged("TotalScore");
            }
        }
        public override string ToString()
        {
            return FileName;
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="Profile")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Profile : EntityObject, IId
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Profile object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Profile CreateProfile(global::System.Int32 id, global::System.String name)
        {
            Profile profile = new Profile();
            profile.Id = id;
            profile.Name = name;
            return profile;
        }
        #endregion
        #region Primitive Properties
        
        private global::System.Int32 _Id;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        
        private global::System.String _Name;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Profile_ProfileMusic", "ProfileMusic")]
        public EntityCollection<ProfileMusic> ProfileMusics
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ProfileMusic>("MusicAssistantModel.FK_Profile_ProfileMusic", "ProfileMusic");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ProfileMusic>("MusicAssistantModel.FK_Profile_ProfileMusic", "ProfileMusic", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Profile_ProfileMovie", "ProfileMovie")]
        public EntityCollection<ProfileMovie> ProfileMovies
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ProfileMovie>("MusicAssistantModel.FK_Profile_ProfileMovie", "ProfileMovie");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ProfileMovie>("MusicAssistantModel.FK_Profile_ProfileMovie", "ProfileMovie", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
