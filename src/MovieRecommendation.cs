/*
 * Entity for one cached recommendation row in a model separate from the movie entities. It pairs
 * one query title with one recommended title under an integer key, so a title with several
 * recommendations takes several rows. Both title columns are non-nullable, and their setters throw
 * when given null.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MusicAssistant.DAL
{
    [EdmEntityTypeAttribute(NamespaceName="TasteKidModel", Name="MovieRecommendation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MovieRecommendation: EntityObject, IId
    {
        /// <summary>
        /// Sets all three columns through the property setters. For example, ("A", "B", 5) yields
        /// QueryTitle "A", RecommendedTitle "B" and key 5. A null title throws inside the
        /// initializer before any object is returned.
        /// </summary>
        public static MovieRecommendation CreateMovieRecommendation(String queryTitle, String recommendedTitle, int id)
        {
            var movieRecommendation = new MovieRecommendation
                                          {
                                              QueryTitle = queryTitle, 
                                              RecommendedTitle = recommendedTitle, 
                                              Id = id
                                          };
            return movieRecommendation;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String QueryTitle
        {
            get
            {
                return _QueryTitle;
            }
            set
            {
                OnQueryTitleChanging(value);
                ReportPropertyChanging("QueryTitle");
                // The false argument makes SetValidValue reject null, matching IsNullable=false on
                // the attribute above.
                _QueryTitle = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("QueryTitle");
                OnQueryTitleChanged();
            }
        }
        private String _QueryTitle;
        partial void OnQueryTitleChanging(String value);
        partial void OnQueryTitleChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String RecommendedTitle
        {
            get
            {
                return _RecommendedTitle;
            }
            set
            {
                OnRecommendedTitleChanging(value);
                ReportPropertyChanging("RecommendedTitle");
                // RecommendedTitle follows the same rule. It also holds the not-found marker when
                // a query produced no real results.
                _RecommendedTitle = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RecommendedTitle");
                OnRecommendedTitleChanged();
            }
        }
        private String _RecommendedTitle;
        partial void OnRecommendedTitleChanging(String value);
        partial void OnRecommendedTitleChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Reports only on an actual change. Assigning 0 to a new object reports nothing
                // because _Id already starts at 0.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private Int32 _Id;
        partial void OnIdChanging(Int32 value);
        partial void OnIdChanged();
    }
}
