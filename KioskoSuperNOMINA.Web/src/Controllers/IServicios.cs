/*
 * Contracts for signing users in or out and for membership checks, so controllers can work against
 * these interfaces and tests can swap in their own versions.
 */
using System.Web.Security;

namespace KioskoSuperNOMINA.Web.Controllers
{
    public interface IFormsAuthentication
    {
        void SignIn(string userName, bool createPersistentCookie);
        void SignOut();
    }

    public interface IMembershipService
    {
        int MinPasswordLength { get; }

        bool ValidateUser(string userName, string password);
        MembershipCreateStatus CreateUser(string userName, string password, string email);
        bool ChangePassword(string userName, string oldPassword, string newPassword);
    }
}
