// Stand-in for the membership database (SQL Server), which can't be had here: keeps the users in
// memory while the site runs, with plain passwords; no hashing, no files, no database.
using System;
using System.Collections.Generic;
using System.Web.Security;

namespace Stubs
{
    public class MemoryMembershipProvider : MembershipProvider
    {
        /// <summary>
        /// Users and passwords sit in two separate maps keyed case-insensitively, so the stub never
        /// stores a password hash or salt, unlike SqlMembershipProvider.
        /// </summary>
        private readonly Dictionary<string, MembershipUser> users = new Dictionary<string, MembershipUser>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            lock (users)
            {
                // Only the length is checked here, while SqlMembershipProvider also applies its
                // non-alphanumeric count and strength expression, and a question and answer when
                // it requires them.
                if (password.Length < MinRequiredPasswordLength)
                {
                    status = MembershipCreateStatus.InvalidPassword;
                    return null;
                }
                if (users.ContainsKey(username))
                {
                    status = MembershipCreateStatus.DuplicateUserName;
                    return null;
                }
                DateTime now = DateTime.Now;
                users[username] = new MembershipUser(Name, username, username, email, passwordQuestion, null, isApproved, false, now, now, now, now, DateTime.MinValue);
                passwords[username] = password;
                status = MembershipCreateStatus.Success;
                return users[username];
            }
        }

        /// <summary>
        /// Wrong passwords are not counted and no account is ever locked out, unlike
        /// SqlMembershipProvider, which locks a user after too many failures within the attempt
        /// window.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            lock (users)
            {
                string stored;
                return passwords.TryGetValue(username, out stored) && stored == password;
            }
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            lock (users)
            {
                if (!ValidateUser(username, oldPassword))
                {
                    return false;
                }
                passwords[username] = newPassword;
                return true;
            }
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            lock (users)
            {
                MembershipUser user;
                return users.TryGetValue(username, out user) ? user : null;
            }
        }

        public override string ApplicationName { get; set; }
        public override bool RequiresQuestionAndAnswer => false;
        public override int MinRequiredPasswordLength => 6;
        public override int MinRequiredNonAlphanumericCharacters => 0;

        /// <summary>
        /// These members throw NotSupportedException, whereas SqlMembershipProvider answers them
        /// from its database.
        /// </summary>
        public override bool EnablePasswordRetrieval => throw new NotSupportedException();
        public override bool EnablePasswordReset => throw new NotSupportedException();
        public override int MaxInvalidPasswordAttempts => throw new NotSupportedException();
        public override int PasswordAttemptWindow => throw new NotSupportedException();
        public override bool RequiresUniqueEmail => throw new NotSupportedException();
        public override MembershipPasswordFormat PasswordFormat => throw new NotSupportedException();
        public override string PasswordStrengthRegularExpression => throw new NotSupportedException();
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) => throw new NotSupportedException();
        public override bool DeleteUser(string username, bool deleteAllRelatedData) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override int GetNumberOfUsersOnline() => throw new NotSupportedException();
        public override string GetPassword(string username, string answer) => throw new NotSupportedException();
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) => throw new NotSupportedException();
        public override string GetUserNameByEmail(string email) => throw new NotSupportedException();
        public override string ResetPassword(string username, string answer) => throw new NotSupportedException();
        public override bool UnlockUser(string userName) => throw new NotSupportedException();
        public override void UpdateUser(MembershipUser user) => throw new NotSupportedException();
    }
}
