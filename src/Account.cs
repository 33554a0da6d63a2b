/*
 * Declares a plain class with three private string fields and no methods.
 */
using UnityEngine;

public class Account
{
    private string _accountName;
    private string _accountType;
    private string _password;
}
