/*
 * Holds the settings of one database entry (names, credentials, server, factory settings and a
 * transactional flag) as a PropertyChange subclass whose setters pass a property name to
 * RaisePropertyChange after storing the value. Login, Password and Servidor each have a lowercase
 * twin backed by the same field, so writing through either spelling changes what both return.
 * esServidorSQL derives a yes-or-no answer from four of these values, and ListaBaseDatos gathers
 * entries in an ObservableCollection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Core
{
    public class BaseDatos:PropertyChange
    {
        private string _grupo;
        private string _imagen;
        private string _nombreEmpresa;
        private string _nombre;
        private string _nombreBaseDatos;
        private string _login;
        private string _password;
        private string _servidor;
        private string _sessionFactory;
        private string _factoryConfigPath;
        private bool _transaccional;

        public string grupo
        {
            get { return this._grupo; }
            set { this._grupo = value; RaisePropertyChange("grupo"); }
        }

        public string imagen
        {
            get { return this._imagen; }
            set { this._imagen = value; RaisePropertyChange("imagen"); }
        }

        public string nombreEmpresa
        {
            get { return this._nombreEmpresa; }
            set { this._nombreEmpresa = value; RaisePropertyChange("nombreEmpresa"); }
        }

        public string NombreBaseDatos
        {
            get { return this._nombreBaseDatos; }
            set { this._nombreBaseDatos = value; RaisePropertyChange("NombreBaseDatos"); }
        }

        public string nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; RaisePropertyChange("nombre"); }
        }

        public string login 
        {
            get { return this._login; }
            set { this._login = value; RaisePropertyChange("login"); }
        }

        /// <summary>
        /// Second spelling over the same _login field as login; its setter also raises "login", not
        /// "Login", so both spellings report the change under the lowercase name.
        /// </summary>
        public string Login
        {
            get { return this._login; }
            set { this._login = value; RaisePropertyChange("login"); }
        }

        public string password
        {
            get { return this._password; }
            set { this._password = value; RaisePropertyChange("password"); }
        }

        /// <summary>
        /// Shares _password with password and, like it, reports changes as "password".
        /// </summary>
        public string Password
        {
            get { return this._password; }
            set { this._password = value; RaisePropertyChange("password"); }
        }

        public string servidor
        {
            get { return this._servidor; }
            set { this._servidor = value; RaisePropertyChange("servidor"); }
        }

        /// <summary>
        /// Shares _servidor with servidor; a change through either setter is reported as
        /// "servidor".
        /// </summary>
        public string Servidor
        {
            get { return this._servidor; }
            set { this._servidor = value; RaisePropertyChange("servidor"); }
        }

        public string sessionFactory
        {
            get { return this._sessionFactory; }
            set { this._sessionFactory = value; RaisePropertyChange("sessionFactory"); }
        }

        public string factoryConfigPath
        {
            get { return this._factoryConfigPath; }
            set { this._factoryConfigPath = value; RaisePropertyChange("factoryConfigPath"); }
        }

        public bool transaccional
        {
            get { return this._transaccional; }
            set { this._transaccional = value; RaisePropertyChange("transaccional"); }
        }

        /// <summary>
        /// Read-only label that returns the database name; only the NombreBaseDatos setter raises a
        /// change, under that name, so nothing is raised for EtiquetaCombo itself.
        /// </summary>
        public String EtiquetaCombo
        {
            get {
                return this._nombreBaseDatos;
            }
        }

        public Boolean esServidorSQL
        {
            get
            {
                // False only when server, login and password all equal the empty string while the
                // database name does not: Servidor "", Login "", Password "", NombreBaseDatos "x"
                // gives false. A null value fails the == "" test, so an entry whose server is null
                // still returns true.
                if (Servidor == "" && Login == "" && Password == "" && NombreBaseDatos != "")
                {
                    return false;
                }
                return true;
            }
        }
    }
    /// <summary>
    /// Adds nothing to ObservableCollection; it gives entries a named list type that raises
    /// collection-change events on add and remove.
    /// </summary>
    public class ListaBaseDatos : System.Collections.ObjectModel.ObservableCollection<BaseDatos>
    {

    }
}
