#!/usr/bin/env bash
# Starts the MariaDB server that stands in for SQL Server here, and loads db/student.sql into it.
# Run as root; it can run again where all of this is done already.
set -e
cd "$(dirname "$0")"
if ! command -v mysqld >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    mysqld --user=mysql --bind-address=127.0.0.1 >/dev/null 2>&1 &
    for i in $(seq 60); do
        mysqladmin ping >/dev/null 2>&1 && break
        sleep 1
    done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS student_db;
    CREATE USER IF NOT EXISTS 'student'@'localhost' IDENTIFIED BY 'student';
    GRANT ALL ON student_db.* TO 'student'@'localhost';"
mariadb student_db < student.sql
