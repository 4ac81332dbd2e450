/*
 * Defines an Entity Framework entity that records a query title and an optional recommended movie
 * title under an integer key. Its factory sets only the key and QueryTitle, so
 * RecommendedMovieTitle starts out null. Each setter reports the change before and after writing,
 * so the object context tracks edits. The two string setters differ only in whether null is
 * accepted.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
namespace MusicAssistant.DAL
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="RecommendedMovie")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class RecommendedMovie : EntityObject, IId
    {
        /// <summary>
        /// Create a new RecommendedMovie object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="queryTitle">Initial value of the QueryTitle property.</param>
        public static RecommendedMovie CreateRecommendedMovie(global::System.Int32 id, global::System.String queryTitle)
        {
            RecommendedMovie recommendedMovie = new RecommendedMovie();
            recommendedMovie.Id = id;
            // RecommendedMovieTitle is left unset here, which its nullable mapping allows. A null
            // queryTitle throws from the property setter.
            recommendedMovie.QueryTitle = queryTitle;
            return recommendedMovie;
        }
        #region Primitive Properties
    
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
                // Assigning the current key is a no-op, whereas the string setters below notify
                // even for an unchanged value.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String QueryTitle
        {
            get
            {
                return _QueryTitle;
            }
            set
            {
                ReportPropertyChanging("QueryTitle");
                // False marks QueryTitle as required: a null value throws a ConstraintException
                // after PropertyChanging has been raised and before the field changes.
                _QueryTitle = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("QueryTitle");
            }
        }
        private global::System.String _QueryTitle;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RecommendedMovieTitle
        {
            get
            {
                return _RecommendedMovieTitle;
            }
            set
            {
                ReportPropertyChanging("RecommendedMovieTitle");
                // True lets null through unchanged, so RecommendedMovieTitle may be null, matching
                // its IsNullable=true mapping.
                _RecommendedMovieTitle = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RecommendedMovieTitle");
            }
        }
        private global::System.String _RecommendedMovieTitle;

        #endregion
    }

    #endregion

    
}
