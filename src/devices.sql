-- Device reports stored by Utils.addDevice (Help > Feedback): one table per kind of device.
-- Safe to load again: mysql -u root < src/devices.sql
-- The password must match DeviceDatabase in App.config.

CREATE DATABASE IF NOT EXISTS velsalin_devices CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
USE velsalin_devices;

CREATE TABLE IF NOT EXISTS wireless_gamepad (
    id INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Manufacturer VARCHAR(255) NOT NULL,
    Model VARCHAR(255) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE IF NOT EXISTS wired_gamepad (
    id INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Manufacturer VARCHAR(255) NOT NULL,
    Model VARCHAR(255) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE IF NOT EXISTS flight_joystick (
    id INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Manufacturer VARCHAR(255) NOT NULL,
    Model VARCHAR(255) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE IF NOT EXISTS racing_wheel (
    id INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Manufacturer VARCHAR(255) NOT NULL,
    Model VARCHAR(255) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

CREATE TABLE IF NOT EXISTS gamepad_with_holder (
    id INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Manufacturer VARCHAR(255) NOT NULL,
    Model VARCHAR(255) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_unicode_ci;

-- The program connects over TCP to 127.0.0.1; the mysql client over the socket comes as localhost.
-- ALTER USER keeps the password in step with App.config when the user already exists.
CREATE USER IF NOT EXISTS 'velsalin'@'localhost' IDENTIFIED BY 'Vl-feedback-2015';
CREATE USER IF NOT EXISTS 'velsalin'@'127.0.0.1' IDENTIFIED BY 'Vl-feedback-2015';
ALTER USER 'velsalin'@'localhost' IDENTIFIED BY 'Vl-feedback-2015';
ALTER USER 'velsalin'@'127.0.0.1' IDENTIFIED BY 'Vl-feedback-2015';
GRANT INSERT, SELECT ON velsalin_devices.* TO 'velsalin'@'localhost';
GRANT INSERT, SELECT ON velsalin_devices.* TO 'velsalin'@'127.0.0.1';
FLUSH PRIVILEGES;
