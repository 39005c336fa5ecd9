using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Список пользователей
    /// </summary>
    public class UserListValue
    {
        private List<UserValueFull> users;

        /// <summary>
        /// Конструктор
        /// <para>
        /// Инициализирует <see cref="users"/> пустым списком
        /// </para>
        /// </summary>
        public UserListValue()
        {
            users = new List<UserValueFull>();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="users">Список пользователей</param>
        public UserListValue(List<UserValueFull> users)
        {
            // Keeps the caller's list reference, so later changes by the caller show up in Users.
            // A null list makes every lookup throw.
            this.users = users;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="users">Список пользователей</param>
        public UserListValue(Dictionary<int, UserValueFull> users)
        {
            // The dictionary keys are dropped, and the order follows Dictionary enumeration, which
            // is not guaranteed to be key order.
            this.users = new List<UserValueFull>();
            foreach (KeyValuePair<int, UserValueFull> user in users)
            {
                this.users.Add(user.Value);
            }
        }

        /// <summary>
        /// Список пользователей
        /// </summary>
        public List<UserValueFull> Users
        {
            get { return users; }
        }

        /// <summary>
        /// Возвращает пользователя из списка по заданному логину
        /// </summary>
        /// <param name="userLogin">Логин пользователя</param>
        /// <returns>Значение найденного пользователя или <c>null</c>, если пользователь не найден</returns>
        public UserValue GetUser(string userLogin)
        {
            UserValue value = null;

            // Case-sensitive comparison that returns the first match. An entry with a null
            // UserLogin throws NullReferenceException.
            foreach (UserValue user in users)
            {
                if (user.UserLogin.Equals(userLogin))
                {
                    value = user;
                    break;
                }
            }

            return value;
        }

        /// <summary>
        /// Возвращает пользователя из списка по индексу пользователя в списке
        /// </summary>
        /// <param name="index">Индекс пользователя в списке</param>
        /// <returns>Значение найденного пользователя</returns>
        /// <exception cref="IndexOutOfRangeException">Индекс вне границ списка</exception>
        public UserValue GetUser(int index)
        {
            // Checked here so an out-of-range index raises IndexOutOfRangeException rather than
            // the list's ArgumentOutOfRangeException.
            if (index < 0 || index >= users.Count)
            {
                throw new IndexOutOfRangeException();
            }

            return users[index];
        }

        /// <summary>
        /// Проверяет пользователя в списке
        /// <para>Сравнение логинов выполняется с учетом регистра</para>
        /// </summary>
        /// <param name="searchedUser">Искомый пользователь</param>
        /// <returns>Индекс пользователя в списке или <c>-1</c>, если пользователь не найден</returns>
        public int GetUserIndex(UserValue searchedUser)
        {
            return GetUserIndex(searchedUser.UserLogin);
        }

        /// <summary>
        /// Проверяет пользователя в списке
        /// <para>Сравнение логинов выполняется с учетом регистра</para>
        /// </summary>
        /// <param name="searchedUserLogin">Искомый пользователь</param>
        /// <returns>Индекс пользователя в списке или <c>-1</c>, если пользователь не найден</returns>
        public int GetUserIndex(string searchedUserLogin)
        {
            // Returns the index of the first case-sensitive login match, or -1 when nothing
            // matches or the list is empty.
            int index = -1;
            int i = 0;
            foreach (UserValueFull user in users)
            {
                if (user.UserLogin.Equals(searchedUserLogin))
                {
                    index = i;
                    break;
                }

                i++;
            }

            return index;
        }

        /// <summary>
        /// Добавляет пользователя в список
        /// </summary>
        /// <param name="user">Добавляемый пользователь</param>
        /// <exception cref="ArgumentException">Пользователь уже есть в списке</exception>
        public void AddUser(UserValueFull user)
        {
            // Uniqueness is by exact login only, so "Admin" and "admin" can both be added.
            if (IsUserExists(user))
            {
                throw new ArgumentException("exc_add_to_list");
            }

            users.Add(user);
        }

        /// <summary>
        /// Проверяет, есть ли указанный пользователь в списке
        /// </summary>
        /// <param name="user">Пользователь</param>
        /// <returns>Результат проверки</returns>
        public bool IsUserExists(UserValue user)
        {
            bool isSearchedUserExists = false;

            foreach (UserValueFull usr in users)
            {
                if (usr.UserLogin.Equals(user.UserLogin))
                {
                    isSearchedUserExists = true;
                    break;
                }
            }

            return isSearchedUserExists;
        }

        /// <summary>
        /// Проверяет, есть ли указанный пользователь в списке
        /// </summary>
        /// <param name="userLogin">Логин пользователя</param>
        /// <returns>Результат проверки</returns>
        public bool IsUserExists(string userLogin)
        {
            bool isSearchedUserExists = false;

            foreach (UserValueFull usr in users)
            {
                if (usr.UserLogin.Equals(userLogin))
                {
                    isSearchedUserExists = true;
                    break;
                }
            }

            return isSearchedUserExists;
        }

        /// <summary>
        /// Удаляет пользователя из списка
        /// </summary>
        /// <param name="user">Удаляемый пользователь</param>
        /// <returns>Результат удаления</returns>
        public bool RemoveUser(UserValueFull user)
        {
            // Matches by List.Remove's equality on the object, not by login as the lookups do.
            // Returns false when nothing was removed.
            return users.Remove(user);
        }
    }
}
