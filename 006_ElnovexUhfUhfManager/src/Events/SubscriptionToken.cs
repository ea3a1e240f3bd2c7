/*
 * Identifies a subscription by a Guid generated when the token is created, so two tokens are equal
 * only when they carry the same Guid. Hashing uses that Guid, which keeps it consistent with
 * Equals.
 */
using System;

namespace Elnovex.Uhf.UhfManager.Events
{
    public class SubscriptionToken : IEquatable<SubscriptionToken>
    {

        private readonly Guid _token;

        public SubscriptionToken()
        {
            _token = Guid.NewGuid();
        }
        
        #region IEquatable<SubscriptionToken> Members

        public bool Equals(SubscriptionToken other)
        {
            if (other == null)
            {
                return false;
            }
            // The two-argument Equals here is the static object.Equals, which compares the boxed
            // Guid values.
            return Equals(_token, other._token);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Any object that is not a SubscriptionToken becomes null through as, and null
            // compares unequal.
            return Equals(obj as SubscriptionToken);
        }
        
        public override int GetHashCode()
        {
            return _token.GetHashCode();
        }
        
        #endregion
    }
}
