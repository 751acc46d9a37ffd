/*
 * Holds a user's type, status, 2FA flag, role permissions, subscribed exchanges, enabled products,
 * and personal and bank details. Exchanges are plain strings here, unlike StUpdateUser's entries,
 * and several names differ from it (pan_number, sex, permanent_addr, ifsc_code).
 */
using System;
using System.Collections.Generic;

namespace Obbetro.http
{
    [Serializable]
    public struct StUserDetails
    {
        public string user_type;
        public bool twofa_enabled;
        public string status;
        /// <summary>
        /// As a struct field, the role is copied along with the outer value.
        /// </summary>
        public StRoleWisePermission role;
        public List<string> exchanges_subscribed;
        public List<string> products_enabled;
        public string name;
        public string client_id;
        public string email_id;
        public string dob;
        public string pan_number;
        public string sex;
        public string city;
        public string state;
        public string phone_number;
        public string permanent_addr;
        public string office_addr;
        public string broker_id;
        public string broker_branch_name;
        public string bank_name;
        public string ifsc_code;
        public string bank_branch_name;
        public string bank_account_number;
    }
}
