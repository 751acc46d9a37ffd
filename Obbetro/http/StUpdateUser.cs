/*
 * Carries editable profile and bank details as strings for one client_id, plus lists of exchange
 * subscriptions and enabled product names. dob is a string, and both lists start null in a default
 * instance.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    public struct StUpdateUser
    {
        public string client_id;
        public string name;
        public string phone_number;
        public string email_id;
        public string dob;
        public string permanent_address;
        public string office_address;
        public string broker_branch_name;
        public string bank_account_number;
        public string bank_name;
        public string bank_branch_name;
        public string pan;
        public string city;
        public string state;
        public string ifsc;
        public string account_type;
        public string gender;
        public List<ExchangeSubscribedCreateUser> exchanges;
        public List<string> products_enabled;
    }
}
