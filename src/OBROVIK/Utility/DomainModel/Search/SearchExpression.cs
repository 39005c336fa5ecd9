/*
 * Builds a search as a tree: each node holds either a list of filters or nested sub-expressions,
 * plus an expression type and search type. IsValid walks the tree recursively to check its shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Search
{
    [DataContract(Name = "searchExpression")]
    public class SearchExpression<T>
    {
        [DataMember(Name = "expressionType")]
        public ExpressionType ExpressionType { get; set; }


        [DataMember(Name = "searchType")]
        public SearchType SearchType { get; set; }


        [DataMember(Name = "criterias")]
        public List<Filter<T>> Criterias { get; set; }


        [DataMember(Name = "subExpressions")]
        public List<SearchExpression<T>> SubExpressions { get; set; }


        /// <summary>
        /// A node with sub-expressions is valid only with at least two, each valid in turn, and its
        /// Criterias are then ignored; one lone sub-expression is rejected. A node without
        /// sub-expressions needs at least one criterion. If either list was set to null, Any throws
        /// ArgumentNullException.
        /// </summary>
        public bool IsValid()
        {
            if (SubExpressions.Any())
            {
                if (SubExpressions.Count() > 1)
                {
                    return SubExpressions.All(e => e.IsValid());
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return Criterias.Any();
            }
        }


        /// <summary>
        /// Both lists start empty, so a new instance fails IsValid until a criterion or two valid
        /// sub-expressions are added.
        /// </summary>
        public SearchExpression()
        {
            Criterias = new List<Filter<T>>();
            SubExpressions = new List<SearchExpression<T>>();
        }
    }
}
